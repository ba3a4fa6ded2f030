/*
 * Wraps the VimApi VimService SOAP proxy. A caller first calls CreateServiceRef, which sets the
 * ServiceInstance reference and a process-wide certificate check. Connect then fetches the
 * ServiceContent and logs in. GetVMList and GetDynamicProperty query through the property
 * collector that Connect stored, and Disconnect logs out and drops the proxy.
 */
using VIClient;
using System;
using System.Web.Services.Protocols;
using System.Net;
using System.Xml.Serialization;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using Microsoft.VisualBasic;
using VimApi;

namespace VIClient
{
	public class VIClient
	{
		protected ManagedObjectReference _propCol;
		protected ManagedObjectReference _rootFolder;
		protected ManagedObjectReference _svcRef;
		protected VimService _service;
		protected ServiceContent _sic;
		
		public void CreateServiceRef(string svcRefVal)
		{
			// Replaces the callback for every HTTPS request in the process, not just for this
			// client.
			System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
			_svcRef = new ManagedObjectReference();
            _svcRef.type = "ServiceInstance";
            // Connect passes this reference to RetrieveServiceContent, so CreateServiceRef has to
            // run first.
            _svcRef.Value = svcRefVal;
		}
		
		public void Connect(string URL, string Username, string Password)
        {

            // Calling Connect again first logs out of and disposes the previous proxy.
            if ((System.Object)_service != null)
            {
                this.Disconnect();
            }
            _service = new VimService();
            _service.Url = URL;
            // A fresh cookie container for each proxy keeps the session cookie from Login, so
            // later calls on this proxy carry that session.
            _service.CookieContainer = new System.Net.CookieContainer();

            _sic = _service.RetrieveServiceContent(_svcRef);
            _propCol = _sic.propertyCollector;
            _rootFolder = _sic.rootFolder;

            // Login is skipped when the service content has no session manager.
            if ((System.Object)_sic.sessionManager != null)
            {
                _service.Login(_sic.sessionManager, Username, Password, null);
            }
        }
		
		public void Disconnect()
        {
	        if ((System.Object)_service != null)
	        {
		        try
		        {
			        // Logout is tried only when service content was obtained; a SoapException from
			        // it is ignored, so the proxy is still disposed in finally.
			        if ((System.Object)_sic != null && (System.Object)_sic.sessionManager != null)
			        {
				        _service.Logout(_sic.sessionManager);
			        }
		        }
		        catch (SoapException)
		        {
		        }
		        finally
		        {
			        _service.Dispose();
			        _service = null;
			        // _propCol and _rootFolder keep their old values; since _service is null,
			        // queries fail until Connect runs again.
			        _sic = null;
		        }
	        }
        }
		
		protected bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// Accepts a server certificate only when no SSL policy error was reported, so
			// self-signed or name-mismatched certificates fail the connection.
			return sslPolicyErrors == SslPolicyErrors.None;
		}

        public VimService GetSession()
        {
            return _service;
        }

        public ServiceContent GetServiceContent()
        {
            return _sic;
        }

        public ObjectContent[] GetVMList()
        {
            ObjectSpec[] objectSpecArray;
            PropertySpec[] propertySpecArray;
            PropertyFilterSpec[] propertyFilterSpecArray;
            string[] propertyList;

            propertyList = new string[3];
            propertyList[0] = "config.name";
            propertyList[1] = "config.hardware";
	        propertyList[2] = "resourcePool";

            propertySpecArray = new PropertySpec[1];
            propertySpecArray[0] = new PropertySpec();

            objectSpecArray = new ObjectSpec[1];
            objectSpecArray[0] = new ObjectSpec();
            propertyFilterSpecArray = new PropertyFilterSpec[1];

            propertyFilterSpecArray[0] = new PropertyFilterSpec();

            propertySpecArray[0].type = "VirtualMachine";
            propertySpecArray[0].all = false;
            propertySpecArray[0].pathSet = propertyList;

            objectSpecArray[0].obj = this._rootFolder;
            // With skip set to true, the root folder itself is left out; only VirtualMachine
            // objects reached by the traversal report the three listed properties.
            objectSpecArray[0].skip = true;
            objectSpecArray[0].selectSet = (SelectionSpec[])this.BuildTraversalSpec();

            propertyFilterSpecArray[0].propSet = propertySpecArray;
            propertyFilterSpecArray[0].objectSet = objectSpecArray;

            return this._service.RetrieveProperties(this._propCol, propertyFilterSpecArray);
        }

        /// <summary>
        /// Builds a recursive traversal: the returned spec, named traverseChild, walks
        /// Folder.childEntity, and its selectSet points back to traverseChild by name. The same
        /// selectSet adds a Datacenter-to-vmFolder step that leads back to traverseChild, so
        /// virtual machines show up as child entities at any depth.
        /// </summary>
        protected TraversalSpec[] BuildTraversalSpec()
        {
            TraversalSpec traversalSpecVM1 = new TraversalSpec();

            traversalSpecVM1.type = "Datacenter";
            traversalSpecVM1.path = "vmFolder";
            SelectionSpec[] selVM = new SelectionSpec[1];

            selVM[0] = new SelectionSpec();
            traversalSpecVM1.selectSet = selVM;
            traversalSpecVM1.selectSet[0].name = "traverseChild";
            TraversalSpec traversalSpecVM2 = new TraversalSpec();

            traversalSpecVM2.type = "Folder";
            traversalSpecVM2.name = "traverseChild";
            traversalSpecVM2.path = "childEntity";

            selVM = new SelectionSpec[2];
            selVM[0] = new SelectionSpec();
            selVM[1] = traversalSpecVM1;

            traversalSpecVM2.selectSet = selVM;
            traversalSpecVM2.selectSet[0].name = "traverseChild";
            return new TraversalSpec[] { traversalSpecVM2 };
        }
		
		public ObjectContent[] GetDynamicProperty(ManagedObjectReference anObject, string PropName)
        {
            ObjectSpec[] objectSpecArray;
            PropertySpec[] propertySpecArray;
            string[] propertyList;
            PropertyFilterSpec[] propertyFilterSpecArray;

            propertyList = new string[] {
            PropName
        };
            propertySpecArray = new PropertySpec[] {
            new PropertySpec()
        };
            objectSpecArray = new ObjectSpec[] {
            new ObjectSpec()
        };
            propertyFilterSpecArray = new PropertyFilterSpec[] {
            new PropertyFilterSpec()
        };

            propertySpecArray[0].type = anObject.type;
            propertySpecArray[0].all = false;
            propertySpecArray[0].pathSet = propertyList;

            objectSpecArray[0].obj = anObject;
            // With skip false, the given object itself reports PropName; no selectSet is set, so
            // nothing else is visited.
            objectSpecArray[0].skip = false;

            propertyFilterSpecArray[0].propSet = propertySpecArray;
            propertyFilterSpecArray[0].objectSet = objectSpecArray;

            return _service.RetrieveProperties(_propCol, propertyFilterSpecArray);
        }
	}
}
