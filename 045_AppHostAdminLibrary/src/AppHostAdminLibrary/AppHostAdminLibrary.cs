/*
 * Declares the COM interfaces of the web server's administration configuration API, so that
 * managed code can open a configuration section, walk its elements, child elements and
 * collections, and read properties as strings. Each ComImport interface binds to the native
 * interface with the given GUID. Because they use InterfaceIsIUnknown, every call goes through the
 * vtable by declaration position, so reordering or inserting members changes which native method
 * runs. PluginConfigurator uses them to walk from the sites section down to each binding's
 * properties.
 */
using System;
using System.Runtime.InteropServices;
namespace AppHostAdminLibrary
{
    /// <summary>
    /// IAppHostAdminManager Interface
    /// </summary>
    [Guid("4AFE2B2B-575B-44ED-A2E2-BD0D19618CAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] // Interface is IUnknown
    // No PIA, so I added all needed Interfaces and the Class (see below)
    [ComImport]
    public interface AppHostAdminManager
    {
        /// <summary>
        /// Takes a section name and a configuration path, both marshaled as BSTRs, and returns the
        /// section as an element; the configurator passes "system.applicationHost/sites" and
        /// "MACHINE/WEBROOT/APPHOST".
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAppHostElement GetAdminSection(
            [In, MarshalAs(UnmanagedType.BStr)] string bstrSectionName,
            [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
    } // AppHostAdminManager


    /// <summary>
    /// IAppHostElement Interface
    /// </summary>
    [Guid("64FF8CCC-B287-4DAE-B08A-A72CBF45F453")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] // Interface is IUnknown
    [ComImport]
    public interface IAppHostElement
    {
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Collection holds the element's list entries, such as the sites of a section or the
        /// bindings of a site, while ChildElements holds named sub-elements.
        /// </summary>
        IAppHostElementCollection Collection
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAppHostPropertyCollection Properties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAppHostChildElementCollection ChildElements
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    } // IAppHostElement


    /// <summary>
    /// IAppHostChildElementCollection Interface
    /// </summary>
    [Guid("08A90F5F-0702-48D6-B45F-02A9885A9768")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] // Interface is IUnknown
    [ComImport]
    public interface IAppHostChildElementCollection
    {
        uint Count
        {
            get;
        }

        /// <summary>
        /// The index is an object marshaled as a VARIANT, so a caller can pass either a number or a
        /// name; the configurator passes the name "bindings" here.
        /// </summary>
        IAppHostElement this[
            [In,
            MarshalAs(UnmanagedType.Struct)] object cIndex
        ]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    } // IAppHostChildElementCollection


    /// <summary>
    /// IAppHostProperty Interface
    /// </summary>
    [Guid("ED35F7A1-5024-4E7B-A44D-07DDAF4B524D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] // Interface is IUnknown
    [ComImport]
    public interface IAppHostProperty
    {
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The configurator reads this text to compare it with "https", to search it for a port and
        /// to take it as a certificate hash.
        /// </summary>
        string StringValue
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    } // IAppHostProperty


    /// <summary>
    /// IAppHostPropertyCollection Interface
    /// </summary>
    [Guid("0191775E-BCFF-445A-B4F4-3BDDA54E2816")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] // Interface is IUnknown
    [ComImport]
    public interface IAppHostPropertyCollection
    {
        uint Count
        {
            get;
        }

        /// <summary>
        /// Also indexed by VARIANT; the configurator passes uint positions from 0 to Count minus 1.
        /// </summary>
        IAppHostProperty this[
            [In,
            MarshalAs(UnmanagedType.Struct)] object cIndex
        ]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    } // IAppHostPropertyCollection


    /// <summary>
    /// IAppHostElementCollection Interface
    /// </summary>
    [Guid("C8550BFF-5281-4B1E-AC34-99B6FA38464D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] // Interface is IUnknown
    [ComImport]
    public interface IAppHostElementCollection
    {
        uint Count
        {
            get;
        }

        /// <summary>
        /// The configurator indexes it by uint position, and each returned element is one site or
        /// one binding.
        /// </summary>
        IAppHostElement this[
            [In,
            MarshalAs(UnmanagedType.Struct)] object cIndex
        ]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    } // IAppHostElementCollection


}
