/*
 * Writes guest disk free space, snapshot presence and snapshot delta size into vCenter custom
 * fields through one shared VimService connection. Runupdate reads its limits from the registry
 * and logs in. It then repeats a pass until the custom field definitions it needs all exist,
 * creating any that are missing. Next it walks each VirtualMachine that find_objects returns under
 * the root folder and writes field values as each property is met. For a VM with a snapshot, it
 * searches the snapshot directory, polls that task and sums the sizes of the delta files.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using VimApi;

namespace VCplus
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal static class MainService
    {
        /// <summary>
        /// Single service proxy shared by every vCenter call in Runupdate; it is used only after
        /// VCLogin has run.
        /// </summary>
        public static VimService VCConnection = new VimService();

        /// <summary>
        /// Win32 Sleep in milliseconds, used to space out the task status polls.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "Sleep", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void Sleep(uint dwMilliseconds);

        public static object Runupdate()
        {
            // Gates all Console trace output; set to true to print object counts, property names
            // and task states.
            bool debugtxt = false;
            DynamicProperty property_val;
            string cfield_lookup = "";
            VCConnectionDetails VCConnectionDetails;

            vcplus_functions.CreateEventLog();
            vcplus_functions.WriteEventLog("VC Plus is started...");

            bool setname = false;

            // Number of per-disk fields to keep. A missing value comes back as null, and
            // Convert.ToInt32(null) gives 0, which the clamp below raises to 1.
            int lch = Convert.ToInt32(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "MaxDisks", null));
            string cfield_delta = "";

            // Only the exact string "1" turns on renaming VMs to their guest host name; a missing
            // value converts to an empty string and leaves it off.
            if (Convert.ToString(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "SyncDisplayName_and_HostName", null)) == "1")
            {
                setname = true;
            }

            // Clamps the disk slot count to 1..15. For example, MaxDisks 20 becomes 15 and 0
            // becomes 1.
            if (lch < 1)
            {
                lch = 1;
            }
            if (lch > 15)
            {
                lch = 15;
            }
            int dos;

            // Login must come before the field lookups, because its returned details supply the
            // CustomFieldManager used by every later call.
            VCConnectionDetails = vcplus_functions.VCGetConnectionDetails();
            VCConnectionDetails = vcplus_functions.VCLogin(VCConnectionDetails);

            bool alldone = true;
            // Indexed 1..lch to match the "DiskFree [n]" field numbers; slot 0 is never used.
            string[] vc_cf_disk = new string[lch + 1];
            ManagedObjectReference dll = null;
            VirtualMachineFileInfo fil = null;
            TaskInfo task_info = null;

            // Each pass re-reads the field definitions. A pass that creates any field sets
            // alldone, so the loop runs again to pick up the new keys, and it ends after a pass
            // that creates nothing.
            while (alldone == true)
            {
                alldone = false;
                ObjectContent[] retobjs = new ObjectContent[0];
                retobjs = vcplus_functions.find_objects(VCConnection, VCConnectionDetails.CustomFieldManager, "CustomFieldsManager", new string[0]);
                if (debugtxt) Console.WriteLine("CF: " + retobjs.Length);

                // The first property of the first returned object is taken as the CustomFieldDef
                // array.
                Array CFlist = retobjs[0].propSet;
                DynamicProperty DynProp = (DynamicProperty)CFlist.GetValue(0);
                CustomFieldDef[] cfdefList = (CustomFieldDef[])DynProp.val;
                int cflistsize = 0;
                // A null definition list throws on Length and is treated as zero fields.
                try
                {
                    cflistsize = cfdefList.Length;
                }
                catch (Exception)
                {
                    cflistsize = 0;
                }
                if (debugtxt) Console.WriteLine("Fields: " + cflistsize);

                // Clears the disk keys each pass so that a slot whose field is still missing stays
                // empty.
                for (int i = 1; i <= lch; i++)
                {
                    vc_cf_disk[i] = "";
                }

                if (cflistsize > 0)
                {
                    for (int ap = 0; ap <= cflistsize - 1; ap++)
                    {
                        // Maps field names to slot keys. For example, with MaxDisks 3, "DiskFree
                        // [2]" fills vc_cf_disk[2] with that field's key as a string.
                        for (int i = 1; i <= lch; i++)
                        {
                            if (cfdefList[ap].name == "DiskFree [" + i + "]")
                            {
                                vc_cf_disk[i] = cfdefList[ap].key.ToString();
                            }
                        }
                        if (cfdefList[ap].name == "Snapshot")
                        {
                            cfield_lookup = cfdefList[ap].key.ToString();
                        }
                        if (cfdefList[ap].name == "Delta Size")
                        {
                            cfield_delta = cfdefList[ap].key.ToString();
                        }
                    }
                }
                for (int i = 1; i <= lch; i++)
                {
                    if (vc_cf_disk[i] == "")
                    {
                        VCConnection.AddCustomFieldDef(VCConnectionDetails.CustomFieldManager, "DiskFree [" + i + "]");
                        vcplus_functions.WriteEventLog("Custom field (DiskFree [" + i + "]) not found, so will be created");
                        alldone = true;
                    }
                }
                if (cfield_lookup == "")
                {
                    VCConnection.AddCustomFieldDef(VCConnectionDetails.CustomFieldManager, "Snapshot");
                    vcplus_functions.WriteEventLog("Custom field [Snapshot] not found, so will be created");
                    alldone = true;
                }
                if (cfield_delta == "")
                {
                    VCConnection.AddCustomFieldDef(VCConnectionDetails.CustomFieldManager, "Delta Size");
                    vcplus_functions.WriteEventLog("Custom field [Delta Size] not found, so will be created");
                    alldone = true;
                }
            }

            ObjectContent[] objects1;
            // Fetches all virtual machines under the root folder with the four properties the loop
            // below handles.
            objects1 = vcplus_functions.find_objects(VCConnection, VCConnectionDetails.RootFolder, "VirtualMachine", new string[] { "guest", "snapshot", "config", "environmentBrowser" });
            if (debugtxt) Console.WriteLine("objects found: " + objects1.Length);

            bool found_snap = false;

            for (int jp = 0; jp <= objects1.Length - 1; jp++)
            {
                if (debugtxt) Console.WriteLine("obj val:" + objects1[jp].obj.Value);
                Array allProperties = objects1[jp].propSet;

                // Per-VM state is reset here, but dll and fil carry over from earlier properties
                // and are read only in the snapshot branch.
                found_snap = false;
                string hostname = "";
                bool is_hostname = false;
                string displayname = "";
                bool is_template = false;

                for (int z = 0; z <= allProperties.Length - 1; z++)
                {
                    property_val = (DynamicProperty)allProperties.GetValue(z);
                    if (debugtxt) Console.WriteLine("DP name :" + property_val.name);

                    if (property_val.name == "environmentBrowser")
                    {
                        // The environment browser's first property is kept in dll and later serves
                        // as the browser that SearchDatastore_Task runs against.
                        ManagedObjectReference Evbrws = (ManagedObjectReference)property_val.val;
                        if (debugtxt) Console.WriteLine("env :" + Evbrws.Value + "-" + Evbrws.type);
                        ObjectContent[] objects;
                        objects = vcplus_functions.view_object(VCConnection, Evbrws);
                        if (debugtxt) Console.WriteLine("!! : " + objects.Length);

                        Array allProperties2 = objects[0].propSet;
                        if (debugtxt) Console.WriteLine("!!! : " + allProperties2.Length);

                        DynamicProperty property_val2 = (DynamicProperty)allProperties2.GetValue(0);
                        dll = (ManagedObjectReference)property_val2.val;
                        if (debugtxt) Console.WriteLine("! : " + property_val2.name + " - " + dll.Value);
                    }

                    if (property_val.name == "config")
                    {
                        VirtualMachineConfigInfo dddl = (VirtualMachineConfigInfo)property_val.val;
                        // The file layout supplies snapshotDirectory for the delta search, while
                        // the name and template flag feed the rename check.
                        fil = dddl.files;
                        if (debugtxt) Console.WriteLine("Snap dir: " + fil.snapshotDirectory);
                        displayname = dddl.name;
                        is_template = dddl.template;
                    }

                    if (property_val.name == "guest")
                    {
                        GuestInfo GIdisks = (GuestInfo)property_val.val;

                        try
                        {
                            if (!string.IsNullOrEmpty(GIdisks.hostName))
                            {
                                if (debugtxt) Console.WriteLine("hostname : " + GIdisks.hostName);
                                hostname = GIdisks.hostName;
                                is_hostname = true;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // A guest with no disk array throws on Length and counts as zero disks.
                        try
                        {
                            dos = GIdisks.disk.Length;
                        }
                        catch (Exception)
                        {
                            dos = 0;
                        }
                        if (dos > 0)
                        {
                            // Only the first lch disks get a field; disk dc is written to slot dc
                            // + 1.
                            if (dos > lch) dos = lch;
                            for (int dc = 0; dc <= dos - 1; dc++)
                            {
                                GuestDiskInfo disk_details = GIdisks.disk[dc];
                                if (debugtxt) Console.WriteLine(disk_details.diskPath + " - " + disk_details.capacity + " - " + disk_details.freeSpace);

                                // Bytes are converted to whole MiB and rounded down. For example,
                                // freeSpace 5368709120 and capacity 42949672960 are written as the
                                // path followed by "5120 MB (40960 MB)".
                                VCConnection.SetField(VCConnectionDetails.CustomFieldManager, objects1[jp].obj, int.Parse(vc_cf_disk[dc + 1]), disk_details.diskPath + " " + Math.Floor(disk_details.freeSpace / 1048576.0) + " MB (" + Math.Floor(disk_details.capacity / 1048576.0) + " MB)");
                            }
                        }
                    }

                    if (property_val.name == "snapshot")
                    {
                        // The presence of the snapshot property alone marks the VM with "Yes".
                        VCConnection.SetField(VCConnectionDetails.CustomFieldManager, objects1[jp].obj, int.Parse(cfield_lookup), "Yes");
                        found_snap = true;
                    }

                    if (debugtxt) Console.WriteLine("check : " + is_template + " - " + setname);
                    // Runs once, after the last property, so the config and guest properties
                    // have both been read whatever their order.
                    if (z == allProperties.Length - 1 && is_template == false && setname == true && !(displayname == hostname) && hostname.Length > 1)
                    {
                        if (debugtxt) Console.WriteLine("Need to sync: " + hostname + " -> " + displayname);
                        VirtualMachineConfigSpec vmconfig = new VirtualMachineConfigSpec();
                        vmconfig.name = hostname;
                        ManagedObjectReference rtaskmor = VCConnection.ReconfigVM_Task(objects1[jp].obj, vmconfig);
                    }
                }
                if (found_snap == false)
                {
                    VCConnection.SetField(VCConnectionDetails.CustomFieldManager, objects1[jp].obj, int.Parse(cfield_lookup), "Nope");
                }
                else
                {
                    // Asks for file sizes and types so that each result carries fileSize for the
                    // sum below.
                    HostDatastoreBrowserSearchSpec SearchSpec = new HostDatastoreBrowserSearchSpec();
                    FileQueryFlags flags = new FileQueryFlags();
                    flags.fileSize = true;
                    flags.fileType = true;
                    SearchSpec.details = flags;
                    ManagedObjectReference taskmor = VCConnection.SearchDatastore_Task(dll, fil.snapshotDirectory, SearchSpec);
                    if (debugtxt) Console.WriteLine("search task : " + taskmor.Value);
                    // poll task status
                    int task_wait = 8;
                    // Polls up to task_wait times, one second apart, which gives the search about
                    // eight seconds in total.
                    for (int q = 1; q <= task_wait; q++)
                    {
                        Sleep(1000);
                        ObjectContent[] t_objects;
                        t_objects = vcplus_functions.view_object(VCConnection, taskmor);
                        if (debugtxt) Console.WriteLine("task: " + t_objects.Length);
                        Array t_allProperties = t_objects[0].propSet;
                        DynamicProperty t_property_val = (DynamicProperty)t_allProperties.GetValue(0);

                        task_info = (TaskInfo)t_property_val.val;
                        if (debugtxt) Console.WriteLine("task status: " + task_info.state.ToString());
                        if (task_info.state.ToString() == "success" || task_info.state.ToString() == "error")
                        {
                            // Pushes q past the bound so that the loop stops once the task reaches
                            // a final state.
                            q = task_wait + 1;
                        }
                    }

                    if (task_info.state.ToString() == "success")
                    {
                        if (debugtxt) Console.WriteLine("Found files!");
                        HostDatastoreBrowserSearchResults search_result = (HostDatastoreBrowserSearchResults)task_info.result;
                        FileInfo[] count = search_result.file;
                        if (debugtxt) Console.WriteLine("total files: " + count.Length);
                        long thesize = 0;
                        for (int gh = 0; gh <= count.Length - 1; gh++)
                        {
                            // InStr is 1-based and case-sensitive here, so any path containing
                            // "-delta" counts. For example, files of 104857600 and 52428800 bytes
                            // sum to 157286400, which is written as "150 MB".
                            if (Strings.InStr(count[gh].path, "-delta", CompareMethod.Binary) > 0)
                            {
                                if (debugtxt) Console.WriteLine(count[gh].path + " - " + count[gh].fileSize + " - " + count[gh].dynamicType);
                                thesize = thesize + count[gh].fileSize;
                            }
                        }
                        VCConnection.SetField(VCConnectionDetails.CustomFieldManager, objects1[jp].obj, int.Parse(cfield_delta), Math.Floor(thesize / 1048576.0) + " MB");
                    }
                }
            }
            // Always returns null; all results go to vCenter fields and the event log.
            return null;
        }
    }
}
