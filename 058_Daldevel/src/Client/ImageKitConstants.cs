/*
 * Exposes one ImageKit string constant, read from the framework binary through dlopen the first
 * time the property is accessed and cached after that.
 */
using System;
using Foundation;
using ObjCRuntime;

namespace Client
{
    public static class ImageKitConstants
    {
        /// <summary>
        /// Lazy&lt;T&gt; is thread-safe in its default mode, so the lookup runs at most once even
        /// when several threads read the property at the same time.
        /// </summary>
        private static readonly Lazy<NSString> imageBrowserNSImageRepresentationType = new Lazy<NSString>(() => GetConstantImageKit("IKImageBrowserNSImageRepresentationType"));

        /// <summary>
        /// NSImage: The image is stored as an NSImage instance.
        /// </summary>
        public static NSString IKImageBrowserNSImageRepresentationType => imageBrowserNSImageRepresentationType.Value;

        private static NSString GetConstantImageKit(string name)
        {
            return GetConstant(name, "/System/Library/Frameworks/Quartz.framework/Frameworks/ImageKit.framework/ImageKit");
        }

        private static NSString GetConstant(string name, string libraryName)
        {
            var lib = Dlfcn.dlopen(libraryName, 0);
            var constant = Dlfcn.GetStringConstant(lib, name);
            Dlfcn.dlclose(lib);
            return constant;
        }
    }
}
