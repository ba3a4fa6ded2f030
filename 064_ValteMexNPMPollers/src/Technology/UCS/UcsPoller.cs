/*
 * Polls a UCS manager and fills a UcsPollerResult with blades, chassis, fans, power supplies,
 * switches, the manager, events, management interfaces and chassis-to-switch links. DoPoll opens
 * one UcsConnection from the poller settings, reads each category through UcsSystem in a fixed
 * order, and disposes the connection when the block exits. Any exception yields a Timeout outcome
 * with an error message, while the lists already read stay in the result.
 */
using System;
using System.Collections.Generic;

using ValteMex.NPM.Common;
using ValteMex.NPM.Pollers.Technology.UCS.Models;
using ValteMex.NPM.UCS;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.NPM.Pollers.Technology.UCS
{

    public class UcsPoller : PollerBase
    {
        public const string PollerType = "N.UCS.XML.Cisco";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                {
                    PollerType = PollerType,
                    ResultType = typeof(UcsPollerResult).Name
                };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new UcsPollerResult();
        }

        public override PollerResultBase DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, 
            PollerSettingsBase pollerSettings, Credential credentials)
        {
            var result = new UcsPollerResult
                    {
                    Outcome = ResultState.Success
                    };
            try
            {
                // If the settings are of another type, this is null and the next line throws
                // inside the try block, which makes the result Timeout.
                var settings = pollerSettings as Pollers.Technology.UCS.Models.UcsPollerSettings;
            
                using (var connection = new UcsConnection(UcsSystem.CreateFullIP(settings.IPAddress, settings.Port), settings.Login, settings.Password, settings.UseSSL))
                {
                    
                    try
                    {
                    var dev = new UcsSystem(connection);
                    // The timestamp is local time and is taken before any request is made.
                    result.ResponseTime = DateTime.Now;

                    result.Blades = new List<ManagedObject>(dev.GetBlades());
                    result.Chassis = new List<ManagedObject>(dev.GetChassis());
                    result.Fans = new List<ManagedObject>(dev.GetAllFans());
                    result.Psus = new List<ManagedObject>(dev.GetAllPsus());
                    result.Switches = new List<ManagedObject>(dev.GetSwitches());
                    result.Manager = dev.GetManager();
                    // The manager must be read first, because events are requested from midnight
                    // of its own current date: a currentTime of 14:35 becomes 00:00 of that day. A
                    // missing attribute or text that does not parse throws and ends as Timeout.
                    var date = DateTime.Parse(result.Manager.Attributes["currentTime"]);
                    date = date.Date;
                    result.Events = new List<ManagedObject>(dev.GetEventsFromTime(date));
                    result.MgmtIfs = new List<ManagedObject>(dev.GetMgmtIf());
                    result.ChassisToSwitch = new List<ManagedObject>(dev.GetFabricChassisEp());
                    }
                    catch (UCSInvalidMessageException ex)
                    {
                        // The message and the response text are kept together. Rethrowing lets the
                        // outer handler log the error and set Timeout without replacing this
                        // message.
                        result.ErrorMessage = ex.Message + Environment.NewLine + ex.Response;
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Poller {0} failed. {1}", PollerType, ex);
                // An earlier, more detailed message is kept; only an empty one is filled from the
                // exception.
                if (string.IsNullOrEmpty(result.ErrorMessage))
                {
                    result.ErrorMessage = ex.Message;
                }
                result.Outcome = ResultState.Timeout;    
            }
            return result;
        }
    }
}
