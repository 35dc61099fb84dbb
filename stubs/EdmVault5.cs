// Stand-in for SOLIDWORKS PDM (its client and vault), which can't be had here: it implements the EdmLib interfaces over plain folders and files.
// - A vault's view is the folder named like the vault inside the folder that EDM_VAULTS names, else inside the current folder; LoginAuto logs in when it exists.
// - A vault file is any file below the view. In its text a line Name=Value is a card variable; any other non-blank line is the path, relative to the file's folder, of a file that it references.
// - Folder IDs are given from 1 by the vault object, the first time it hands a folder out.
// - Search: name pattern with %, * and ?, ignoring case; tokens Name, FindFiles, FindFolders, Recursive and FolderID. A variable keeps the files whose card variable of that name contains the value, ignoring case. AddVariable2's operator and the other tokens are not modelled.
// - One version per file: versions and GetFileCopy's flags are not modelled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EdmLib
{
    public class EdmVault5 : IEdmVault5
    {
        private readonly List<string> folders = new List<string>();

        internal string View { get; private set; }

        public bool IsLoggedIn => View != null;

        public void LoginAuto(string bsVaultName, int hParentWnd)
        {
            var view = Path.GetFullPath(Path.Combine(Environment.GetEnvironmentVariable("EDM_VAULTS") ?? "", bsVaultName));
            if (Directory.Exists(view))
                View = view;
        }

        public IEdmFile5 GetFileFromPath(string bsFilePath, out IEdmFolder5 ppoRetParentFolder)
        {
            var path = Path.GetFullPath(bsFilePath);
            var inVault = IsLoggedIn && path.StartsWith(View + Path.DirectorySeparatorChar) && File.Exists(path);
            ppoRetParentFolder = inVault ? new EdmFolder(FolderID(Path.GetDirectoryName(path))) : null;
            return inVault ? new EdmFile(this, path) : null;
        }

        public IEdmSearch5 CreateSearch() => new EdmSearch(this);

        internal int FolderID(string path)
        {
            if (!folders.Contains(path))
                folders.Add(path);
            return folders.IndexOf(path) + 1;
        }

        internal string FolderPath(int id) => folders[id - 1];

        internal static IEnumerable<string> Lines(string path) => File.ReadLines(path).Select(l => l.Trim()).Where(l => l.Length > 0);

        internal static IEnumerable<string> References(string path) => Lines(path).Where(l => !l.Contains('=')).Select(l => Path.GetFullPath(l, Path.GetDirectoryName(path)));
    }

    internal class EdmFolder(int id) : IEdmFolder5
    {
        public int ID => id;
    }

    internal class EdmFile(EdmVault5 vault, string path) : IEdmFile5
    {
        public void GetFileCopy(int lParentWnd, ref object poVersionNoOrRevisionName, ref object poPathOrFolderID, int lEdmGetFlags, string bsNewName)
        {
            var folder = poPathOrFolderID is int id ? vault.FolderPath(id) : poPathOrFolderID as string;
            var target = Path.GetFullPath(Path.Combine(string.IsNullOrEmpty(folder) ? Path.GetDirectoryName(path) : folder, string.IsNullOrEmpty(bsNewName) ? Path.GetFileName(path) : bsNewName));
            if (target != path)
                File.Copy(path, target, true);
        }

        public IEdmReference5 GetReferenceTree(int lParentFolderID, int lVersionNo) => new EdmReference(vault, path);
    }

    internal class EdmReference(EdmVault5 vault, string path) : IEdmReference7
    {
        public string FoundPath => path;

        public IEdmPos5 GetFirstChildPosition(ref string pbsProjectName, bool bIsTopParent, bool bPermitReadLocal, int lVersion) => new EdmPos(EdmVault5.References(path));

        public IEdmPos5 GetFirstParentPosition(int lVersionOrZero, bool bGetAllParentVersions) =>
            new EdmPos(Directory.GetFiles(vault.View, "*", SearchOption.AllDirectories).Where(f => EdmVault5.References(f).Contains(path)).Order(StringComparer.Ordinal));

        public IEdmReference5 GetNextParent(IEdmPos5 poPos) => new EdmReference(vault, ((EdmPos)poPos).Paths.Dequeue());
    }

    internal class EdmPos(IEnumerable<string> paths) : IEdmPos5
    {
        internal Queue<string> Paths { get; } = new Queue<string>(paths);

        public bool IsNull => Paths.Count == 0;
    }

    internal class EdmSearch(EdmVault5 vault) : IEdmSearch8
    {
        private readonly List<(string Name, string Value)> variables = new List<(string, string)>();
        private Queue<string> results = new Queue<string>();
        private bool recursive = true;
        private int folderID;

        public string FileName { get; set; }

        public bool FindFiles { get; set; } = true;

        public bool FindFolders { get; set; }

        public void SetToken(EdmSearchToken eTok, object oValue)
        {
            switch (eTok)
            {
                case EdmSearchToken.Edmstok_Name: FileName = (string)oValue; break;
                case EdmSearchToken.Edmstok_FindFiles: FindFiles = Convert.ToBoolean(oValue); break;
                case EdmSearchToken.Edmstok_FindFolders: FindFolders = Convert.ToBoolean(oValue); break;
                case EdmSearchToken.Edmstok_Recursive: recursive = Convert.ToBoolean(oValue); break;
                case EdmSearchToken.Edmstok_FolderID: folderID = Convert.ToInt32(oValue); break;
            }
        }

        public void AddVariable(ref object poIdOrName, ref object poValue) => variables.Add((poIdOrName.ToString(), poValue.ToString()));

        public void AddVariable2(ref object poIdOrName, ref object poValue, int lEdmVarOp) => AddVariable(ref poIdOrName, ref poValue);

        public IEdmSearchResult5 GetFirstResult()
        {
            var folder = folderID == 0 ? vault.View : vault.FolderPath(folderID);
            var option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var name = new Regex("^" + Regex.Escape(string.IsNullOrEmpty(FileName) ? "%" : FileName).Replace("%", ".*").Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            var found = (FindFiles ? Directory.GetFiles(folder, "*", option) : []).Concat(FindFolders ? Directory.GetDirectories(folder, "*", option) : []);
            results = new Queue<string>(found.Where(p => name.IsMatch(Path.GetFileName(p)) && variables.All(v => HasVariable(p, v.Name, v.Value))).Order(StringComparer.Ordinal));
            return GetNextResult();
        }

        public IEdmSearchResult5 GetNextResult() => results.Count > 0 ? new EdmSearchResult(results.Dequeue()) : null;

        private static bool HasVariable(string path, string name, string value) =>
            File.Exists(path) && EdmVault5.Lines(path).Select(l => l.Split('=', 2)).Any(v => v.Length == 2 && v[0].Trim().Equals(name, StringComparison.OrdinalIgnoreCase) && v[1].Trim().Contains(value, StringComparison.OrdinalIgnoreCase));
    }

    internal class EdmSearchResult(string path) : IEdmSearchResult5
    {
        public string Name => System.IO.Path.GetFileName(path);

        public string Path => path;
    }
}
