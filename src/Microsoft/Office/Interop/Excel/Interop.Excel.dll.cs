/*
 * Declares the Excel automation interfaces needed to open a workbook, reach its cells, and print
 * or save it. Every call is made late-bound through IDispatch by dispatch ID. The chain runs from
 * Application.Workbooks.Open to a Workbook, then through its Sheets indexer to a worksheet, then
 * to its Cells range, whose indexer reads and writes single cells. Save, Close and Quit end the
 * session. The GUID and TypeIdentifier attributes let each interface be treated as equivalent to
 * the type with the same GUID declared elsewhere.
 */
namespace Microsoft.Office.Interop.Excel {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport()]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range : IEnumerable {
        /// <summary>
        /// Dispatch ID 0 is the default member, so both get and set go to the range's default
        /// value. With both indices given, it addresses one cell relative to the range; for
        /// example, Cells[2, 3] is row 2, column 3.
        /// </summary>
        [IndexerName("_Default")]
        dynamic this[[In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object RowIndex, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ColumnIndex] {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: Optional()]
            set;
        }
    }
    
    [ComImport()]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sheets : IEnumerable {
        /// <summary>
        /// Takes a 1-based index or a sheet name and returns the sheet as dynamic, converted to
        /// Worksheet at run time.
        /// </summary>
        [IndexerName("_Default")]
        dynamic this[[In()] [MarshalAs(UnmanagedType.Struct)] object Index] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    
    [ComImport()]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [DefaultMember("_Default")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbooks : IEnumerable {
        /// <summary>
        /// Only Filename is required; omitted optional arguments are passed as missing, so Excel
        /// applies its own defaults. LCIDConversion(15) puts the locale ID at position 15 of the
        /// unmanaged call, right after these 15 parameters.
        /// </summary>
        [DispId(1923)]
        [LCIDConversion(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In()] [MarshalAs(UnmanagedType.BStr)] string Filename, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Format, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Password, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Origin, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Delimiter, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Editable, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Notify, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Converter, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object AddToMru, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Local, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }
    
    [ComImport()]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Workbook {
        /// <summary>
        /// As with Open, the LCID position equals the parameter count: three here, so the locale ID
        /// follows RouteWorkbook.
        /// </summary>
        [DispId(277)]
        [LCIDConversion(3)]
        void Close([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Filename, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
        [LCIDConversion(0)]
        [DispId(283)]
        void Save();
        Sheets Sheets {
            [DispId(485)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    [ComImport()]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Worksheet {
        /// <summary>
        /// Returns a range over every cell of the sheet, which is then indexed by row and column
        /// through Range's indexer.
        /// </summary>
        Range Cells {
            [DispId(238)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Takes nine optional parameters, and the locale ID is appended as the tenth argument at
        /// position 9.
        /// </summary>
        [DispId(2361)]
        [LCIDConversion(9)]
        void PrintOutEx([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object From, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object To, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Copies, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Preview, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ActivePrinter, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object PrintToFile, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Collate, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object PrToFileName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object IgnorePrintAreas);
    }
    
    [ComImport()]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Application {
        Workbooks Workbooks {
            [DispId(572)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Both accessors use dispatch ID 558, so reading and assigning reach the same Excel
        /// property, the one that shows or hides the application window.
        /// </summary>
        bool Visible {
            [DispId(558)]
            get;
            [DispId(558)]
            set;
        }
        [DispId(302)]
        void Quit();
    }
    
    /// <summary>
    /// Carries the same GUID as _Application and adds no members, giving callers a plain type name
    /// for the same dispatch interface. Workbook and Worksheet below follow the same pattern.
    /// </summary>
    [ComImport()]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Application : _Application {
    }
    
    [ComImport()]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Workbook : _Workbook {
    }
    
    [ComImport()]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Worksheet : _Worksheet {
    }
}
