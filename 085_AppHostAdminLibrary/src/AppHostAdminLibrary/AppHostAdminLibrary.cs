/*
 * Declares the managed views of the COM interfaces used to read web server configuration: an
 * element exposes its name, a collection of child elements, a property collection and named child
 * elements, and each collection gives a count and an indexer returning elements or properties.
 * GetCertHashByPort walks them from a section down to a binding's property values.
 */
using System;
using System.Runtime.InteropServices;

namespace AppHostAdminLibrary
{
    /// <summary>
    /// Because the interface is IUnknown-based, calls go through vtable slots in declaration order,
    /// so reordering or inserting members changes which native method each call reaches;
    /// TypeIdentifier marks the interface for type equivalence.
    /// </summary>
    [ComImport]
    [Guid("08A90F5F-0702-48D6-B45F-02A9885A9768")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAppHostChildElementCollection
    {
        uint Count
        {
            get;
        }

        /// <summary>
        /// The index is marshalled as a VARIANT, so it takes either a numeric position or an
        /// element name.
        /// </summary>
        IAppHostElement this[[In, MarshalAs(UnmanagedType.Struct)] object cIndex]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("64FF8CCC-B287-4DAE-B08A-A72CBF45F453")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAppHostElement
    {
        string Name
        {
            // The BSTR returned by the native side arrives as a managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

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
    }

    [ComImport]
    [Guid("C8550BFF-5281-4B1E-AC34-99B6FA38464D")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAppHostElementCollection
    {
        uint Count
        {
            get;
        }

        IAppHostElement this[[In, MarshalAs(UnmanagedType.Struct)] object cIndex]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("ED35F7A1-5024-4E7B-A44D-07DDAF4B524D")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAppHostProperty
    {
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        string StringValue
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [ComImport]
    [Guid("0191775E-BCFF-445A-B4F4-3BDDA54E2816")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAppHostPropertyCollection
    {
        uint Count
        {
            get;
        }

        IAppHostProperty this[[In, MarshalAs(UnmanagedType.Struct)] object cIndex]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }


}
