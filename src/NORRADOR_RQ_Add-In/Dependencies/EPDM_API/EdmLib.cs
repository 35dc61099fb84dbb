/*
 * Declares COM interfaces and one enum, each marked with TypeIdentifier so the runtime treats it
 * as equivalent to the type of the same identity in the library's own interop assembly. IEdmVault5
 * is where calls start. LoginAuto and IsLoggedIn handle the session, GetFileFromPath returns an
 * IEdmFile5 and its parent IEdmFolder5, and CreateSearch returns a search object. That search
 * object exposes nothing until it is cast to IEdmSearch6 or IEdmSearch8. A file's GetReferenceTree
 * yields IEdmReference5 objects, which hand out IEdmPos5 positions that callers pass back into
 * GetNextParent. Derived interfaces redeclare some base members with new under the same DispIds.
 */
namespace EdmLib
{
    /// <summary>
    /// The two-argument TypeIdentifier form gives the enum a scope GUID and a type name, and type
    /// equivalence matches on both. Changing either string breaks the equivalence with the
    /// library's enum.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("5fa2c692-8393-4f31-9bdb-05e6f807d0d3", "EdmLib.EdmSearchToken")]
    public enum EdmSearchToken
    {
        /// <summary>
        /// These numbers are sent unchanged through SetToken, so each must keep its value. The
        /// sequence has gaps (no 4 or 9), so adding members by counting upward would send wrong
        /// tokens.
        /// </summary>
        Edmstok_Recursive = 1,
        Edmstok_AllVersions = 2,
        Edmstok_Name = 3,
        Edmstok_FolderID = 5,
        Edmstok_Locked = 6,
        Edmstok_Unlocked = 7,
        Edmstok_LockedBy = 8,
        Edmstok_VersionComment = 10,
        Edmstok_VersionsByUser = 11,
        Edmstok_VersionsBefore = 12,
        Edmstok_VersionsAfter = 13,
        Edmstok_StateName = 14,
        Edmstok_StateID = 15,
        Edmstok_StateHistoric = 16,
        Edmstok_StateByUser = 17,
        Edmstok_StateBefore = 18,
        Edmstok_StateAfter = 19,
        Edmstok_Label = 20,
        Edmstok_LabelComment = 21,
        Edmstok_LabelByUser = 22,
        Edmstok_LabelBefore = 23,
        Edmstok_LabelAfter = 24,
        Edmstok_HistoryString = 25,
        Edmstok_HistoryStringVersionComment = 26,
        Edmstok_HistoryStringLabels = 27,
        Edmstok_HistoryStringStateComment = 28,
        Edmstok_HistoryStringRevisionComment = 29,
        Edmstok_HistoryStringVariableValues = 30,
        Edmstok_FindFiles = 31,
        Edmstok_FindFolders = 32,
        Edmstok_HistoryBefore = 33,
        Edmstok_HistoryAfter = 34,
        Edmstok_WorkflowName = 35,
        Edmstok_ContentText = 36,
        Edmstok_ContentTextInBody = 37,
        Edmstok_ContentTextInProperties = 38,
        Edmstok_ContentTextOr = 39,
        Edmstok_ContentTextExact = 40,
        Edmstok_FindItems = 41,
        Edmstok_HistoryStringFileName = 42,
        Edmstok_HistoryStringConfiguration = 43,
    }

    /// <summary>
    /// Derives from the member-less IEdmObject5, so an IEdmFile5 can be handled wherever that base
    /// type is accepted.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("BDFB0459-491E-4E29-9E86-A726B508766F")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmFile5 : IEdmObject5
    {
        /// <summary>
        /// Both object parameters are marshalled as VARIANTs, so any value convertible to a VARIANT
        /// can be passed. The Optional and DefaultParameterValue attributes let C# callers leave
        /// them out even though they are ref. lEdmGetFlags defaults to 1 and bsNewName to an empty
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        void GetFileCopy([System.Runtime.InteropServices.In] int lParentWnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(""), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object poVersionNoOrRevisionName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(""), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object poPathOrFolderID, [System.Runtime.InteropServices.In] int lEdmGetFlags = 1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsNewName = "");

        /// <summary>
        /// Returns the root of a reference tree as IEdmReference5. From there, IEdmReference5 and
        /// IEdmReference7 give access to positions, parents and FoundPath. lVersionNo defaults to 0
        /// when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmReference5 GetReferenceTree([System.Runtime.InteropServices.In] int lParentFolderID, [System.Runtime.InteropServices.In] int lVersionNo = 0);
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("050E7719-E0B4-4824-824F-6055B41B52FD")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmFolder5 : IEdmObject5
    {
        /// <summary>
        /// Read-only integer identifier of the folder, fetched through dispatch id 1 on each
        /// access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int ID { [System.Runtime.InteropServices.DispId(1)] get; }
    }

    /// <summary>
    /// Declares no members. It serves only as the common base of IEdmFile5, IEdmFolder5 and
    /// IEdmSearchResult5, so a cast to it does not by itself give access to anything.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("E8A2F4BC-B6A5-47DD-83E8-78878A4541B3")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmObject5
    {
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("31732F6B-3B90-44D2-BBC4-4B009A607524")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmPos5
    {
        /// <summary>
        /// Read-only flag on a position object. Positions come from GetFirstChildPosition or
        /// GetFirstParentPosition and are passed back into GetNextParent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        bool IsNull { [System.Runtime.InteropServices.DispId(1)] get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("1CEB77B8-9FDA-45D3-A85A-8E8C0ECA357D")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmReference5
    {
        /// <summary>
        /// pbsProjectName is an In/Out BSTR passed by ref, so the callee can replace the caller's
        /// string. Callers must pass a variable, not a literal. lVersion defaults to 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmPos5 GetFirstChildPosition([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pbsProjectName, [System.Runtime.InteropServices.In] bool bIsTopParent, [System.Runtime.InteropServices.In] bool bPermitReadLocal, [System.Runtime.InteropServices.In] int lVersion = 0);

        /// <summary>
        /// Takes a position object from this reference and returns an IEdmReference5, typed as the
        /// base interface even on newer objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmReference5 GetNextParent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEdmPos5 poPos);
    }

    /// <summary>
    /// Adds no members of its own. It exists in the chain so that IEdmReference7 inherits
    /// IEdmReference5 through it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("8033CBDB-8FA6-4F8A-91BB-8834910D6764")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmReference6 : IEdmReference5
    {
    }

    /// <summary>
    /// A reference obtained as IEdmReference5 must be cast to this interface to reach FoundPath and
    /// GetFirstParentPosition. The cast makes the runtime query the COM object for this GUID and
    /// throws InvalidCastException if the object does not support it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("6AA0FFB5-2A2C-4E31-A68D-9BFC9BAB9D2D")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmReference7 : IEdmReference6
    {
        /// <summary>
        /// Read-only BSTR, converted to a managed string on each get.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        string FoundPath { [System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Returns a position to feed into GetNextParent. lVersionOrZero takes a version number,
        /// and bGetAllParentVersions is passed straight through as a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmPos5 GetFirstParentPosition([System.Runtime.InteropServices.In] int lVersionOrZero, [System.Runtime.InteropServices.In] bool bGetAllParentVersions);

        /// <summary>
        /// Hides the inherited GetNextParent with new under the same dispatch id 18. A call through
        /// either interface type therefore reaches the same dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IEdmReference5 GetNextParent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEdmPos5 poPos);
    }

    /// <summary>
    /// Declares no members, yet CreateSearch returns this type, so every use of a search goes
    /// through a cast to IEdmSearch6 or IEdmSearch8.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("171104A0-5640-4B24-81BA-700C1B2EF151")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmSearch5
    {
    }

    /// <summary>
    /// Gathers the search settings and the result calls. FileName, FindFiles and FindFolders are
    /// read/write properties, and SetToken takes EdmSearchToken values.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("E06E3A6D-1147-4B32-B8F1-C411DB0F6B3F")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmSearch6 : IEdmSearch5
    {
        [System.Runtime.InteropServices.DispId(2)]
        string FileName { [System.Runtime.InteropServices.DispId(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [System.Runtime.InteropServices.DispId(6)]
        bool FindFiles { [System.Runtime.InteropServices.DispId(6)] get; [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(7)]
        bool FindFolders { [System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Both arguments are VARIANTs passed by ref, so an identifier of either numeric or string
        /// type can be given. Callers must supply variables.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        void AddVariable([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object poIdOrName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object poValue);

        /// <summary>
        /// Returns results typed as IEdmSearchResult5, which exposes Name and Path.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmSearchResult5 GetFirstResult();

        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmSearchResult5 GetNextResult();

        /// <summary>
        /// oValue is marshalled as a VARIANT, so the value's runtime type is passed along with it.
        /// A bool, int or string can all be given, depending on the token.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        void SetToken([System.Runtime.InteropServices.In] EdmSearchToken eTok, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object oValue);
    }

    /// <summary>
    /// Adds no members. It only links IEdmSearch6 to IEdmSearch8 in the inheritance chain.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("EC8C6E1E-B314-4E22-8580-B3059ACEDE8E")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmSearch7 : IEdmSearch6
    {
    }

    /// <summary>
    /// Redeclares the IEdmSearch6 members with new and the same dispatch ids, so a search cast to
    /// this interface uses them without ambiguity. It adds AddVariable2.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("C8303577-B501-42B9-B7E5-3EBD42C79BF4")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmSearch8 : IEdmSearch7
    {
        /// <summary>
        /// Same dispatch id 2 as IEdmSearch6.FileName, so both declarations reach one property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        new string FileName { [System.Runtime.InteropServices.DispId(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [System.Runtime.InteropServices.DispId(6)]
        new bool FindFiles { [System.Runtime.InteropServices.DispId(6)] get; [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(7)]
        new bool FindFolders { [System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Shares dispatch id 13 with the IEdmSearch6 declaration it hides.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IEdmSearchResult5 GetFirstResult();

        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IEdmSearchResult5 GetNextResult();

        /// <summary>
        /// Shares dispatch id 15 with IEdmSearch6.SetToken, so the token values from EdmSearchToken
        /// are handled the same way through either interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        new void SetToken([System.Runtime.InteropServices.In] EdmSearchToken eTok, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object oValue);

        /// <summary>
        /// Like AddVariable, but with an extra lEdmVarOp integer. That argument is passed through
        /// unchanged and defaults to 0 when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        void AddVariable2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object poIdOrName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object poValue, [System.Runtime.InteropServices.In] int lEdmVarOp = 0);
    }

    /// <summary>
    /// Derives from IEdmObject5. Name and Path are read-only BSTRs converted to managed strings on
    /// each get.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("EFC0A883-C935-4D9D-95BC-D4289BDA0B75")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmSearchResult5 : IEdmObject5
    {
        [System.Runtime.InteropServices.DispId(4)]
        string Name { [System.Runtime.InteropServices.DispId(4)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        string Path { [System.Runtime.InteropServices.DispId(8)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("11AD8C69-12EA-4C9D-B20B-8C6D43B735AC")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IEdmVault5
    {
        /// <summary>
        /// hParentWnd is typed int, so a window handle held as IntPtr must be converted to int
        /// before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void LoginAuto([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVaultName, [System.Runtime.InteropServices.In] int hParentWnd);

        /// <summary>
        /// Read-only flag queried through dispatch id 3 each time it is read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        bool IsLoggedIn { [System.Runtime.InteropServices.DispId(3)] get; }

        /// <summary>
        /// The parent folder comes back through an out parameter marked Optional with a null
        /// default. The returned file and that folder are separate COM objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmFile5 GetFileFromPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePath, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(null), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEdmFolder5 ppoRetParentFolder);

        /// <summary>
        /// Returns the member-less IEdmSearch5. Callers must cast it to IEdmSearch6 or IEdmSearch8
        /// before configuring or running the search.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdmSearch5 CreateSearch();
    }
}
