/*
 * Supplies the license for a GoogleStorage instance: at runtime, a saved key is wrapped in a blob
 * and copied onto the instance. Failing that, a key from LicenseHelper2 is saved in the context,
 * and an empty blob is returned.
 */
using System;
using System.ComponentModel;
using CloudStorage2;

namespace nsoftware.CloudStorage{
internal sealed class GoogleStorageExtraValues : LicenseProvider
{

 public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
 {
 LicenseKeyBlob license = null;
 {
 if (context == null) {return null;}
 if (context.UsageMode == LicenseUsageMode.Runtime)
 {
 string runtimeKey = null;
 try{
 runtimeKey = context.GetSavedLicenseKey(type, null);
 } catch (System.Security.SecurityException) {}
 if (runtimeKey != null)
 {
 // A null character is appended before encoding with the system default code page.
 license = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(runtimeKey + "\0"));
GoogleStorage senderAction = (GoogleStorage) instance;
senderAction.RuntimeLicense =  runtimeKey;
 }
 if (license != null) {return license;}
 }
 if (license == null)
 {
 string errorCode = null;
 int streamId = 0;
 try{
 errorCode = LicenseHelper2.C(48, type, ref streamId);
 }
 catch(System.Exception){}
 if (errorCode != null)
 context.SetSavedLicenseKey(type, errorCode);
 }
 return new LicenseKeyBlob(null);
 }}
}
}
