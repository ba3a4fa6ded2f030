using System;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.util;

namespace dradaria.agent.module.tunnel_target.https
{
	/// <summary> 
	/// 
	/// Class Name: Response
	/// Description: Response encapsulates a tunnelData and the http header response.
	/// </summary>
	public sealed class Response
	{
        public static bool encryptData;
        
        private TunnelData tunnelData;


        /// <summary> Provides access to the tunnelData contained in this response.
        /// 
        /// </summary>
        public TunnelData TunnelData
        {
            get
            {
                return tunnelData;
            }
        }
		
		/// <summary> Constructs a Response with tunnelData.
		/// 
		/// </summary>
		/// <param name="IN_tunnelData">
		/// 
		/// </param>
		public Response(TunnelData IN_tunnelData)
		{
			if (IN_tunnelData == null)
				throw new System.ArgumentNullException("Argument can not be null TunnelData");
			
			tunnelData = IN_tunnelData;
		}
		
        /// <summary>
        /// Builds an HTTP/1.0 200 status line followed by a blank line, then the serialized
        /// TunnelData as the body.
        /// </summary>
        public sbyte[] toByteArray()
        {
			sbyte[] tunnelDataArray = null;
			
            tunnelDataArray = tunnelData.toByteArray();

            sbyte[] headerArray = SupportClass.ToSByteArray(SupportClass.ToByteArray("HTTP/1.0 200 OK\r\n\r\n"));
            sbyte[] result = new sbyte[headerArray.Length + tunnelDataArray.Length];
            Array.Copy(headerArray, 0, result, 0, headerArray.Length);
            Array.Copy(tunnelDataArray, 0, result, headerArray.Length, tunnelDataArray.Length);

            return result;
		}
	}
}
