using System;
using Foundation;
using ObjCRuntime;

namespace Client
{
    public static class OpenDirectoryConstants
    {
        /// <summary>
        /// The full path to the framework binary, used for every lookup in this class.
        /// </summary>
        private const string libraryName = "/System/Library/Frameworks/OpenDirectory.framework/OpenDirectory";

        /// <summary>
        /// The lookup is deferred until the property is first read and cached after that.
        /// </summary>
        private static readonly Lazy<NSString> recordTypeUsers = new Lazy<NSString>(() => GetConstantOpenDirectory("kODRecordTypeUsers"));

        /// <summary>
        /// Common name: OD Record Type Users
        /// Raw value: dsRecTypeStandard:Users
        /// Used to denote user records and attributes in OD queries. Standard user and login information is stored in records of this type.
        /// </summary>
        public static NSString kODRecordTypeUsers => recordTypeUsers.Value;

        private static NSString GetConstantOpenDirectory(string name)
        {
            return GetConstant(name, libraryName);
        }

        /// <summary>
        /// The parameter shadows the class constant of the same name; the handle is closed only
        /// after the string has been read.
        /// </summary>
        private static NSString GetConstant(string name, string libraryName)
        {
            var lib = Dlfcn.dlopen(libraryName, 0);
            var constant = Dlfcn.GetStringConstant(lib, name);
            Dlfcn.dlclose(lib);
            return constant;
        }
    }
}
