/*
 * Turns the process's key=value arguments into a CStartupParams. Each argument is split at its
 * first '=', and every known key name is tested with Contains, so the name may sit anywhere inside
 * the key part. When a key repeats, the last value wins, and unrecognised arguments are skipped.
 * Values start at defaults (free context on, platform Windows|Vm, empty ids and strings, zero port
 * and theme), and only matching arguments overwrite them. The collected values are then passed by
 * position to the CStartupParams constructor.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.FileRestore
{
   static class CCommandLine
   {
      internal static CStartupParams Parse(string[] args)
      {
         CRestoreSession restoreSession = null;

         // This default is kept when no VBRPlatform argument is given or when parsing that
         // argument throws.
         CPlatformFlags platformFlags = new CPlatformFlags(EPlatformFlags.Windows | EPlatformFlags.Vm);

         Guid credentialsId = Guid.Empty;
         // Starts as true, but a VBRFreeContext value that bool.TryParse rejects turns it false,
         // because TryParse writes false on failure. The other bool and int keys behave the same
         // way and fall back to false or 0.
         bool isFreeContext = true;
         bool isHpSan = false;
         bool isReplica = false;
         Guid backupId = Guid.Empty;
         Guid cloudSvcProviderId = Guid.Empty;
         Guid hierarchyObjId = Guid.Empty;
         Guid oibId = Guid.Empty;
         bool isGetOibsFromAllBackups = false;

         CRestoreSessionUid restoreSessionUid = CRestoreSessionUid.None;
         string username = string.Empty;
         int backupServerPort = 0;
         string backupserver = string.Empty;
         string domainName = string.Empty;
         int colorTheme = 0;

         foreach (string kvp in args)
         {
            // The limit of 2 keeps any further '=' inside the value, e.g. "VBRUser=a=b" gives the
            // value "a=b".
            string[] tokens = kvp.Split(new char[] { '=' }, 2);
            if (tokens[0].Contains(@"VBRBackupId"))
            {
               GuidEx.TryParse(tokens[1], out backupId);
            }

            if (tokens[0].Contains(@"VBRHierarchyObjId"))
            {
               GuidEx.TryParse(tokens[1], out hierarchyObjId);
            }

            if (tokens[0].Contains(@"VBROibId"))
            {
               GuidEx.TryParse(tokens[1], out oibId);
            }

            if (tokens[0].Contains(@"VBRIsHpSan"))
            {
               bool.TryParse(tokens[1], out isHpSan);
            }

            if (tokens[0].Contains(@"VBRIsReplica"))
            {
               bool.TryParse(tokens[1], out isReplica);
            }
            
            if (tokens[0].Contains(@"VBRPlatform"))
            {
               try
               {
                  EPlatformFlags platform = EPlatformFlags.Windows | EPlatformFlags.Vm;
                  Guid profileId = Guid.Empty;

                  // The value has the form "PlatformName/ProfileGuid", and a non-empty profile
                  // GUID takes precedence over the parsed enum. A missing '/' part or a malformed
                  // GUID throws, the catch below swallows it, and platformFlags keeps its previous
                  // value.
                  string[] platformTokens = tokens[1].Split('/');
                  // A name that TryParse cannot read leaves platform at the enum's default value,
                  // not at Windows|Vm.
                  Enum.TryParse(platformTokens[0], out platform);
                  profileId = Guid.Parse(platformTokens[1]);

                  if (profileId != Guid.Empty)
                     platformFlags = new CPlatformFlags(profileId);
                  else
                     platformFlags = new CPlatformFlags(platform);
               }
               catch (Exception)
               {                  
               }
            }

            if (tokens[0].Contains(@"VBRSessionId"))
            {
               Guid guid;
               // Only a parseable id sets both the uid and the looked-up session. Otherwise
               // restoreSession stays null, which CStartupParams reports as InExistingSession
               // being false.
               if (GuidEx.TryParse(tokens[1], out guid))
               {
                  restoreSessionUid = CRestoreSessionUid.Make(guid);
                  restoreSession = CRestoreSession.Get(guid);
               }
            }
            
            if (tokens[0].Contains(@"VBRCredentialsId"))
            {
               GuidEx.TryParse(tokens[1], out credentialsId);
            }
            
            if (tokens[0].Contains(@"VBRCloudSvcProviderId"))
            {
               GuidEx.TryParse(tokens[1], out cloudSvcProviderId);
            }
            
            if (tokens[0].Contains(@"VBRServer"))
            {
               backupserver = tokens[1];
            }
            
            if (tokens[0].Contains(@"VBRPort"))
            {
               int.TryParse(tokens[1], out backupServerPort);
            }
            
            if (tokens[0].Contains(@"VBRUser"))
            {
               username = tokens[1];
            }
            
            if (tokens[0].Contains(@"VBRDomain"))
            {
               domainName = tokens[1];
            }

            if (tokens[0].Contains(@"VBRFreeContext"))
            {
               bool.TryParse(tokens[1], out isFreeContext);
            }

            if (tokens[0].Contains(@"VBRColorTheme"))
            {
               int.TryParse(tokens[1], out colorTheme);
            }

            if (tokens[0].Contains(@"VBRGetOibsFromAllBackups"))
            {
               bool.TryParse(tokens[1], out isGetOibsFromAllBackups);
            }
         }
         // The arguments must follow the constructor's parameter order exactly; several
         // neighbouring Guid and bool parameters would accept a swap without a compile error.
         return new CStartupParams(restoreSession, backupId, oibId, hierarchyObjId,
            credentialsId, cloudSvcProviderId, isFreeContext, restoreSessionUid, username, domainName,
            backupserver, backupServerPort, isHpSan, isReplica, platformFlags, colorTheme, isGetOibsFromAllBackups);
      }
   }
}
