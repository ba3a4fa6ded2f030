/*
 * Ensures that a vCenter server has custom fields for per-disk free space, snapshot presence and
 * snapshot delta size, then fills those fields for every virtual machine found under the root
 * folder. Runupdate reads its limits from the registry and logs in through vcplus_functions. It
 * then loops, creating any missing field definitions, until a pass finds them all. Next it walks
 * each VM's guest, snapshot, config and environmentBrowser properties. Disk text comes from guest
 * info, and the delta size comes from a datastore search task that is polled once a second.
 * Progress goes to Form1's log list and to the event log.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using VCplus_Control.My;
namespace VCplus_Control
{
    [StandardModule()]
    internal sealed class MainService
    {
        /// <summary>
        /// Blocks the calling thread; used to pace the polling of the datastore search task, one
        /// second per poll.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "Sleep", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void Sleep(uint dwMilliseconds);

        /// <summary>
        /// One proxy shared by every call in Runupdate: custom field creation, SetField,
        /// ReconfigVM_Task and SearchDatastore_Task all go through it.
        /// </summary>
        public static VimApi.VimService VCConnection = new VimApi.VimService();

        /// <summary>
        /// Every path that completes returns null; the work is the set of field values written on
        /// the server.
        /// </summary>
        public static object Runupdate()
        {
            // Because this is fixed to true, every guarded log line is added to the form's list.
            bool debug = true;
            // Field keys are held as strings, and an empty string means the field has not been
            // found yet; SetField converts them back with Conversions.ToInteger.
            string cfkey_snap = "";
            string cfkey_delta = "";
            VimApi.ObjectContent[] objects;        
            bool syncIt = false;
            VimApi.ManagedObjectReference datastoreBrowserMoref = null;
            VimApi.VirtualMachineFileInfo snap_path = null;
            VimApi.TaskInfo taskinfo = null;

            vcplus_functions.CreateEventLog();
            vcplus_functions.WriteEventLog("VC Plus is started...");



            // A missing registry value converts to 0, which the clamp below raises to 1; a value
            // of 20 is cut to 15.
            int MaxDisks = Conversions.ToInteger(MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "MaxDisks", null));
            // Sync is on only when the registry value compares equal to 1.
            if (Operators.ConditionalCompareObjectEqual(MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "SyncDisplayName_and_HostName", null), 1, false))
            {
                syncIt = true;
            }
            if (MaxDisks < 1)
            {
                MaxDisks = 1;
            }
            if (MaxDisks > 15)
            {
                MaxDisks = 15;
            }
            // Indexes 1..MaxDisks are used and slot 0 stays unused; for example, MaxDisks 4 gives
            // length 5, where slot 1 holds the key of "DiskFree [1]".
            var cfkey_dfree0 = new string[MaxDisks + 1];
            VCplus_Control.VCConnectionDetails VCdetail = vcplus_functions.VCGetConnectionDetails();
            VCdetail = vcplus_functions.VCLogin(VCdetail);
            // Each pass that creates a field forces another pass, which re-reads the definitions
            // so that the new keys are picked up; the loop exits only after a pass in which every
            // field was found.
            bool missingCFound = true;
            while (missingCFound)
            {
                missingCFound = false;
                // The first returned object's first property carries the array of custom field
                // definitions.
                objects = vcplus_functions.find_objects(VCConnection, VCdetail.CustomFieldManager, "CustomFieldsManager");
                if (debug)
                    MyProject.Forms.Form1.log.Items.Add("CF: " + objects.Length);
                MyProject.Forms.Form1.log.Update();
                Array cfpropset = objects[0].propSet;
                VimApi.DynamicProperty dp = (VimApi.DynamicProperty)NewLateBinding.LateIndexGet(cfpropset, new object[] { 0 }, null);
                VimApi.CustomFieldDef[] fields = (VimApi.CustomFieldDef[])dp.val;
                int nfields;
                // With no definitions the array can be null, so Length throws; the catch treats
                // that as zero fields.
                try
                {
                    nfields = fields.Length;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    nfields = 0;
                    ProjectData.ClearProjectError();
                }
                if (debug)
                    MyProject.Forms.Form1.log.Items.Add("Fields: " + nfields);
                MyProject.Forms.Form1.log.Update();
                // Disk keys are cleared on every pass, while cfkey_snap and cfkey_delta keep any
                // value found on an earlier pass.
                for (int i = 1; i <= MaxDisks; i++)
                {
                    cfkey_dfree0[i] = "";
                }
                if (nfields > 0)
                {
                    int k0 = 0;
                    for (int k = k0; k <= nfields - 1; k++)
                    {
                        for (int i = 1; i <= MaxDisks; i++)
                        {
                            // Names must match exactly, case included, for example "DiskFree [3]"
                            // for i = 3.
                            if (Operators.CompareString(fields[k].name, "DiskFree [" + i + "]", false) == 0)
                            {
                                cfkey_dfree0[i] = Conversions.ToString(fields[k].key);
                            }
                        }
                        if (Operators.CompareString(fields[k].name, "Snapshot", false) == 0)
                        {
                            cfkey_snap = Conversions.ToString(fields[k].key);
                        }
                        if (Operators.CompareString(fields[k].name, "Delta Size", false) == 0)
                        {
                            cfkey_delta = Conversions.ToString(fields[k].key);
                        }
                    }
                }
                // Any empty disk slot gets its field created, and the next pass then fills in its
                // key.
                for (int i = 1; i <= MaxDisks; i++)
                {
                    if (Operators.CompareString(cfkey_dfree0[i], "", false) == 0)
                    {
                        VCConnection.AddCustomFieldDef(VCdetail.CustomFieldManager, "DiskFree [" + i + "]");
                        vcplus_functions.WriteEventLog("Custom field (DiskFree [" + i + "]) not found, so will be created");
                        missingCFound = true;
                    }
                }
                if (Operators.CompareString(cfkey_snap, "", false) == 0)
                {
                    VCConnection.AddCustomFieldDef(VCdetail.CustomFieldManager, "Snapshot");
                    vcplus_functions.WriteEventLog("Custom field [Snapshot] not found, so will be created");
                    missingCFound = true;
                }
                if (Operators.CompareString(cfkey_delta, "", false) == 0)
                {
                    VCConnection.AddCustomFieldDef(VCdetail.CustomFieldManager, "Delta Size");
                    vcplus_functions.WriteEventLog("Custom field [Delta Size] not found, so will be created");
                    missingCFound = true;
                }
            }
            // Four properties are requested for each VM; the per-property loop below dispatches on
            // their names.
            objects = vcplus_functions.find_objects(VCConnection, VCdetail.RootFolder, "VirtualMachine", new string[] { "guest", "snapshot", "config", "environmentBrowser" });
            if (debug)
                MyProject.Forms.Form1.log.Items.Add("objects found: " + objects.Length);
            MyProject.Forms.Form1.log.Update();
            bool snapshotFound = false;
            int j0 = 0;
            // For an empty result, j1 is -1 and the VM loop does not run.
            int j1 = unchecked(objects.Length - 1);
            for (int j = j0; j <= j1; j++)
            {
                if (debug)
                    MyProject.Forms.Form1.log.Items.Add("obj val:" + objects[j].obj.Value);
                MyProject.Forms.Form1.log.Update();
                Array vm1propset = objects[j].propSet;
                // These values are reset for each VM, so a host name or template flag never
                // carries over between VMs.
                snapshotFound = false;
                string host = "";
                bool foundhost = false;
                string display_name = "";
                bool template = false;
                for (int k = 0; k <= vm1propset.Length - 1; k++)
                {
                    VimApi.DynamicProperty propertyset = (VimApi.DynamicProperty)NewLateBinding.LateIndexGet(vm1propset, new object[] { k }, null);
                    if (debug)
                        MyProject.Forms.Form1.log.Items.Add("DP name :" + propertyset.name);
                    if (Operators.CompareString(propertyset.name, "environmentBrowser", false) == 0)
                    {
                        VimApi.ManagedObjectReference EnvbrowserMoref = (VimApi.ManagedObjectReference)propertyset.val;
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("env :" + EnvbrowserMoref.Value + "-" + EnvbrowserMoref.type);
                        MyProject.Forms.Form1.log.Update();
                        // The first property of the environment browser is taken as the datastore
                        // browser that the snapshot search below uses.
                        VimApi.ObjectContent[] listingenvbrowser = vcplus_functions.view_object(VCConnection, EnvbrowserMoref);
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("!! : " + listingenvbrowser.Length);
                        MyProject.Forms.Form1.log.Update();
                        Array envb_propset = listingenvbrowser[0].propSet;
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("!!! : " + envb_propset.Length);
                        MyProject.Forms.Form1.log.Update();
                        VimApi.DynamicProperty dyn_property = (VimApi.DynamicProperty)NewLateBinding.LateIndexGet(envb_propset, new object[] { 0 }, null);
                        datastoreBrowserMoref = (VimApi.ManagedObjectReference)dyn_property.val;
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("! : " + dyn_property.name + " - " + datastoreBrowserMoref.Value);
                        MyProject.Forms.Form1.log.Update();
                    }
                    if (Operators.CompareString(propertyset.name, "config", false) == 0)
                    {
                        // The files value supplies the snapshot directory that is searched later;
                        // name and template feed the rename check.
                        VimApi.VirtualMachineConfigInfo vminfoset = (VimApi.VirtualMachineConfigInfo)propertyset.val;
                        snap_path = vminfoset.files;
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("Snap dir: " + snap_path.snapshotDirectory);
                        MyProject.Forms.Form1.log.Update();
                        display_name = vminfoset.name;
                        template = vminfoset.template;
                    }
                    if (Operators.CompareString(propertyset.name, "guest", false) == 0)
                    {
                        VimApi.GuestInfo gst_info = (VimApi.GuestInfo)propertyset.val;
                        // Operators.CompareString treats a null string as empty, so a null host
                        // name leaves host empty and foundhost false; other failures are swallowed
                        // by the catch.
                        try
                        {
                            if (Operators.CompareString(gst_info.hostName, "", false) != 0)
                            {
                                if (debug)
                                    MyProject.Forms.Form1.log.Items.Add("hostname : " + gst_info.hostName);
                                MyProject.Forms.Form1.log.Update();
                                host = gst_info.hostName;
                                foundhost = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            Exception ex1 = ex;
                            ProjectData.ClearProjectError();
                        }
                        int nDisks;
                        // A null disk array throws on Length and is treated as zero disks.
                        try
                        {
                            nDisks = gst_info.disk.Length;
                        }
                        catch (Exception ex2)
                        {
                            ProjectData.SetProjectError(ex2);
                            Exception ex1 = ex2;
                            nDisks = 0;
                            ProjectData.ClearProjectError();
                        }
                        if (nDisks > 0)
                        {
                            // The cap keeps d + 1 within cfkey_dfree0; for example, a guest with
                            // 20 disks and MaxDisks 15 writes only the first 15.
                            if (nDisks > MaxDisks)
                            {
                                nDisks = MaxDisks;
                            }
                            int d0 = 0;
                            for (int d = d0; d <= nDisks - 1; d++)
                            {
                                VimApi.GuestDiskInfo gst_disk = gst_info.disk[d];
                                if (debug)
                                    MyProject.Forms.Form1.log.Items.Add(gst_disk.diskPath + " - " + gst_disk.capacity + " - " + gst_disk.freeSpace);
                                MyProject.Forms.Form1.log.Update();

                                // Disk d goes to field "DiskFree [d+1]"; sizes are floored to MB
                                // by dividing by 1048576, so a freeSpace of 5368709120 is shown as
                                // 5120 MB.
                                VCConnection.SetField(VCdetail.CustomFieldManager, objects[j].obj, Conversions.ToInteger(cfkey_dfree0[Conversions.ToInteger(d + 1)]), gst_disk.diskPath + " " + Conversion.Int(gst_disk.freeSpace / 1048576.0) + " MB (" + Conversion.Int(gst_disk.capacity / 1048576.0) + " MB)");
                            }
                        }
                    }
                    if (Operators.CompareString(propertyset.name, "snapshot", false) == 0)
                    {
                        // The VM is marked "Yes" when a snapshot property appears in the returned
                        // set, whatever its value.
                        VCConnection.SetField(VCdetail.CustomFieldManager, objects[j].obj, Conversions.ToInteger(cfkey_snap), "Yes");
                        snapshotFound = true;
                    }
                    if (debug)
                        MyProject.Forms.Form1.log.Items.Add("check : " + template + " - " + syncIt);
                    MyProject.Forms.Form1.log.Update();
                    // The check runs once, after the last property, using host and display_name as
                    // gathered. Templates are never renamed, and a host name must be longer than one
                    // character. The & operators evaluate every operand.
                    if (k == vm1propset.Length - 1 & !template & syncIt & !(Operators.CompareString(host, display_name, false) == 0) & host.Length > 1)
                    {
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("Need to sync: " + host + " -> " + display_name);
                        MyProject.Forms.Form1.log.Update();
                        VimApi.VirtualMachineConfigSpec vmconfigspec = new VimApi.VirtualMachineConfigSpec();
                        vmconfigspec.name = host;
                        // The rename task is started and its returned reference is not polled.
                        VimApi.ManagedObjectReference RenameTask = VCConnection.ReconfigVM_Task(objects[j].obj, vmconfigspec);
                    }
                }
                if (!snapshotFound)
                {
                    // VMs without a snapshot property get "Nope" and skip the datastore search.
                    VCConnection.SetField(VCdetail.CustomFieldManager, objects[j].obj, Conversions.ToInteger(cfkey_snap), "Nope");
                }
                else
                {
                    // File size and type details are requested so that the results carry fileSize
                    // for the delta sum.
                    VimApi.HostDatastoreBrowserSearchSpec snapsearchspec = new VimApi.HostDatastoreBrowserSearchSpec();
                    VimApi.FileQueryFlags fileflags = new VimApi.FileQueryFlags();
                    fileflags.fileSize = true;
                    fileflags.fileType = true;
                    snapsearchspec.details = fileflags;
                    // The search uses datastoreBrowserMoref and snap_path as they were last set
                    // while reading the properties.
                    VimApi.ManagedObjectReference tasksearchmor = VCConnection.SearchDatastore_Task(datastoreBrowserMoref, snap_path.snapshotDirectory, snapsearchspec);
                    if (debug)
                        MyProject.Forms.Form1.log.Items.Add("search task : " + tasksearchmor.Value);
                    MyProject.Forms.Form1.log.Update();
                    // Polls at most 8 times, one second apart; setting k past searchcount ends the
                    // loop as soon as the task succeeds or fails.
                    int searchcount = 8;
                    int k0 = 1;
                    for (int k = k0; k <= searchcount; k++)
                    {
                        Sleep(1000);
                        VimApi.ObjectContent[] listingTask = vcplus_functions.view_object(VCConnection, tasksearchmor);
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("task: " + listingTask.Length);
                        MyProject.Forms.Form1.log.Update();

                        Array taskpropset = listingTask[0].propSet;
                        VimApi.DynamicProperty taskdp = (VimApi.DynamicProperty)NewLateBinding.LateIndexGet(taskpropset, new object[] { 0 }, null);
                        taskinfo = (VimApi.TaskInfo)taskdp.val;
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("task status: " + taskinfo.state.ToString());
                        MyProject.Forms.Form1.log.Update();
                        // The task state is compared by its enum name; the | operator evaluates
                        // both comparisons.
                        if (Operators.CompareString(taskinfo.state.ToString(), "success", false) == 0 | Operators.CompareString(taskinfo.state.ToString(), "error", false) == 0)
                        {
                            k = searchcount + 1;
                        }
                    }
                    // If the task is still running after the last poll, or ended in error, the
                    // Delta Size field is left unchanged.
                    if (Operators.CompareString(taskinfo.state.ToString(), "success", false) == 0)
                    {
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("Found files!");
                        MyProject.Forms.Form1.log.Update();
                        VimApi.HostDatastoreBrowserSearchResults r1 = (VimApi.HostDatastoreBrowserSearchResults)taskinfo.result;
                        VimApi.FileInfo[] ffff = r1.file;
                        if (debug)
                            MyProject.Forms.Form1.log.Items.Add("total files: " + ffff.Length);
                        MyProject.Forms.Form1.log.Update();
                        long delta = 0;
                        int f0 = 0;
                        int f1 = unchecked(ffff.Length - 1);
                        for (int f = f0; f <= f1; f++)
                        {
                            // Only paths that contain "-delta" (case-sensitive) are summed;
                            // checked addition throws on overflow instead of wrapping.
                            if (Strings.InStr(ffff[f].path, "-delta", CompareMethod.Binary) > 0)
                            {
                                if (debug)
                                    MyProject.Forms.Form1.log.Items.Add(ffff[f].path + " - " + ffff[f].fileSize + " - " + ffff[f].dynamicType);
                                MyProject.Forms.Form1.log.Update();
                                delta = checked(delta + ffff[f].fileSize);
                            }
                        }
                        // Example: delta files of 104857600 and 52428800 bytes sum to 157286400,
                        // and 157286400 / 1048576 = 150, giving "150 MB".
                        VCConnection.SetField(VCdetail.CustomFieldManager, objects[j].obj, Conversions.ToInteger(cfkey_delta), Conversion.Int(delta / 1048576.0) + " MB");
                    }
                }
            }

            return null;
        }

    }
}
