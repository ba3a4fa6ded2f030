/*
 * Holds the startup values parsed from the command line as a read-only object. Every field is
 * readonly and every public setter is private, so the constructor fixes all values. Most
 * properties simply return the stored value. InExistingSession is derived from whether a restore
 * session was supplied, and LogArgs writes a subset of the values to the log.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.FileRestore
{
   public class CStartupParams
   {
      #region Fields
      
      private readonly Guid _backupId;
      private readonly Guid _oibId;
      private readonly Guid _hierarchyObjId;
      /// <summary>
      /// The constructor always replaces this initializer with its credId argument.
      /// </summary>
      private readonly Guid _credentialsId = Guid.Empty;
      private readonly bool _isFreeContext;
      private readonly CRestoreSession _restoreSession;
      private readonly bool _isReplica;
      private readonly CPlatformFlags _platformFlags;

      private readonly string _username;
      private readonly string _domainName;
      private readonly string _backupserver;
      private readonly int _backupServerPort;
      private readonly int _colorTheme;

      /// <summary>
      /// These four are auto-properties whose private setters are assigned only in the constructor.
      /// </summary>
      public CRestoreSessionUid RestoreSessionUid { get; private set; }
      public bool IsHpSan { get; private set; }
      public Guid CloudSvcProviderId { get; private set; }
      public bool IsGetOibsFromAllBackups { get; private set; }

      #endregion

      /// <summary>
      /// Parameters are positional and many share a type (five Guids, four bools), so callers must
      /// keep this exact order or values land silently in the wrong property.
      /// </summary>
      public CStartupParams(
         CRestoreSession restoreSession,
         Guid backupId,
         Guid oibId,
         Guid hierarchyObjId,
         Guid credId,
         Guid cloudSvcProviderId,
         bool isFree,
         CRestoreSessionUid restoreSessionUid,
         string username,
         string domainName,
         string backupserver,
         int backupServerPort,
         bool isHpSan,
         bool isReplica,
         CPlatformFlags platformFlags,
         int colorTheme,
         bool getOibsFromAllBackups)
      {
         _backupId = backupId;
         _oibId = oibId;
         _hierarchyObjId = hierarchyObjId;
         _credentialsId = credId;
         _isFreeContext = isFree;
         _restoreSession = restoreSession;
         _isReplica = isReplica;
         _platformFlags = platformFlags;
         IsHpSan = isHpSan;
         CloudSvcProviderId = cloudSvcProviderId;
         RestoreSessionUid = restoreSessionUid;

         _username = username;
         _domainName = domainName;
         _backupserver = backupserver;
         _backupServerPort = backupServerPort;
         _colorTheme = colorTheme;
         IsGetOibsFromAllBackups = getOibsFromAllBackups;
      }

      #region Properties

      public bool IsFreeContext
      {
         get { return _isFreeContext; }
      }

      public CPlatformFlags Platform
      {
         get { return _platformFlags; }
      }

      public Guid CredentialsId
      {
         get { return _credentialsId; }
      }

      public Guid BackupId
      {
         get { return _backupId; }
      }

      public Guid HierarchyObjId
      {
         get { return _hierarchyObjId; }
      }

      public Guid OibId
      {
         get { return _oibId; }
      }

      /// <summary>
      /// True only when a non-null restore session was passed in. CCommandLine passes one only
      /// after a VBRSessionId value parses as a GUID.
      /// </summary>
      public bool InExistingSession
      {
         get { return _restoreSession != null; }
      }

      public CRestoreSession RestoreSession
      {
         get { return _restoreSession; }
      }

      public bool IsReplica
      {
         get { return _isReplica; }
      }

      public int ColorTheme
      {
         get { return _colorTheme; }
      }

      public string BackupServer
      {
         get { return _backupserver; }
      }

      public int BackupServerPort
      {
         get { return _backupServerPort; }
      }

      public string UserName
      {
         get { return _username; }
      }

      public string DomainName
      {
         get { return _domainName; }
      }

      #endregion

      #region Methods

      //log startup parameters
      public void LogArgs()
      {
         Log.Message("Startup Arguments:");
         if (_restoreSession != null)
         {
            Log.Message("    Restore session [{0}]", _restoreSession.Id);
         }

         Log.Message("   IsReplica: [{0}]", IsReplica);
         Log.Message("   IsHpSAN: [{0}]", IsHpSan);
         Log.Message("   CloudSvcProviderId: [{0}]", CloudSvcProviderId);

         Log.Message("Connection string:");

         Log.Message("   BackupServer: [{0}]", _backupserver);
         Log.Message("   BackupServerPort: [{0}]", _backupServerPort);
         Log.Message("   User: [{0}\\{1}]", _domainName, _username);
      }
      #endregion
   }
}
