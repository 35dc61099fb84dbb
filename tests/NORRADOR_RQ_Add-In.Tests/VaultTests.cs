/*
 * Checks EdmVault5 against a temporary folder tree. Each test instance makes a fresh directory,
 * points EDM_VAULTS at it, writes a vault named Vault whose assembly references two parts, and
 * logs in; Dispose deletes the tree. Results and Walk drain a search or a reference position into
 * a list, so whole ordered sequences can be compared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EdmLib;
using Xunit;

public class VaultTests : IDisposable
{
    private readonly string vaults = Directory.CreateTempSubdirectory().FullName;
    private readonly IEdmVault5 vault = new EdmVault5();

    public VaultTests()
    {
        // LoginAuto reads EDM_VAULTS when it runs, so this must come before the login below.
        Environment.SetEnvironmentVariable("EDM_VAULTS", vaults);
        // The blank line is skipped and the Description line is a card variable, so Top references
        // only Bolt and Nut, resolved against its own folder.
        Write("Vault/Top.sldasm", "Parts/Bolt.sldprt\n\nParts/Nut.sldprt\nDescription=Top assembly");
        Write("Vault/Parts/Bolt.sldprt", "Material=Steel");
        Write("Vault/Parts/Nut.sldprt", "Material=Brass");
        vault.LoginAuto("Vault", 0);
    }

    public void Dispose() => Directory.Delete(vaults, true);

    private string At(string name) => Path.Combine(vaults, name);

    private string Write(string name, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(At(name)));
        File.WriteAllText(At(name), text);
        return At(name);
    }

    private static List<string> Results(IEdmSearch6 search)
    {
        var paths = new List<string>();
        for (var result = search.GetFirstResult(); result != null; result = search.GetNextResult())
            paths.Add(result.Path);
        return paths;
    }

    /// <summary>
    /// GetNextParent dequeues from the position itself, so the loop ends when it empties; this
    /// works for child positions too.
    /// </summary>
    private static List<string> Walk(IEdmReference5 reference, IEdmPos5 pos)
    {
        var paths = new List<string>();
        while (!pos.IsNull)
            paths.Add(((IEdmReference7)reference.GetNextParent(pos)).FoundPath);
        return paths;
    }

    [Fact]
    public void LogsInOnlyToAVaultThatExists()
    {
        IEdmVault5 unknown = new EdmVault5();
        unknown.LoginAuto("Unknown", 0);
        Assert.True(vault.IsLoggedIn);
        Assert.False(unknown.IsLoggedIn);
    }

    [Fact]
    public void GetsAFileAndItsFolderOnlyInsideTheVault()
    {
        Assert.NotNull(vault.GetFileFromPath(At("Vault/Parts/Bolt.sldprt"), out var parts));
        vault.GetFileFromPath(At("Vault/Parts/Nut.sldprt"), out var same);
        vault.GetFileFromPath(At("Vault/Top.sldasm"), out var top);
        // On a fresh vault object the Parts folder is handed out first and gets ID 1, and the
        // vault root then gets 2.
        Assert.Equal(parts.ID, same.ID);
        Assert.NotEqual(parts.ID, top.ID);
        // Vault2 shares the view path's text prefix but not the separator after it, so both the
        // file and the folder come back null.
        Assert.Null(vault.GetFileFromPath(Write("Vault2/Bolt.sldprt", ""), out var outside));
        Assert.Null(outside);
    }

    [Fact]
    public void SearchesByNameCardVariableAndTokens()
    {
        var search = (IEdmSearch8)vault.CreateSearch();
        // This becomes the case-insensitive pattern ^.*\.SLDPRT$, which matches both parts; the
        // material filter then keeps only Bolt, whose Steel contains STE.
        search.FileName = "%.SLDPRT";
        object name = "material", value = "STE";
        search.AddVariable2(ref name, ref value);
        var result = search.GetFirstResult();
        Assert.Equal((At("Vault/Parts/Bolt.sldprt"), "Bolt.sldprt"), (result.Path, result.Name));
        Assert.Null(search.GetNextResult());

        var none = (IEdmSearch6)vault.CreateSearch();
        // b?lt* becomes ^b.lt.*$ and matches Bolt, but no file has a material containing Gold.
        none.SetToken(EdmSearchToken.Edmstok_Name, "b?lt*");
        object gold = "Gold";
        none.AddVariable(ref name, ref gold);
        Assert.Null(none.GetFirstResult());

        var all = (IEdmSearch6)vault.CreateSearch();
        // With no name every file matches, found recursively and sorted ordinally, so the Parts
        // entries come before Top.
        Assert.Equal(new[] { At("Vault/Parts/Bolt.sldprt"), At("Vault/Parts/Nut.sldprt"), At("Vault/Top.sldasm") }, Results(all));

        var folders = (IEdmSearch6)vault.CreateSearch();
        folders.SetToken(EdmSearchToken.Edmstok_FindFiles, false);
        folders.SetToken(EdmSearchToken.Edmstok_FindFolders, true);
        Assert.Equal(new[] { At("Vault/Parts") }, Results(folders));

        // Looking the file up registers the root folder's ID, which FolderPath needs before the
        // FolderID token can be searched.
        vault.GetFileFromPath(At("Vault/Top.sldasm"), out var top);
        var here = (IEdmSearch6)vault.CreateSearch();
        here.SetToken(EdmSearchToken.Edmstok_FolderID, top.ID);
        here.SetToken(EdmSearchToken.Edmstok_Recursive, false);
        Assert.Equal(new[] { At("Vault/Top.sldasm") }, Results(here));
    }

    [Fact]
    public void CopiesAFileUnderItsOwnOrANewName()
    {
        var bolt = vault.GetFileFromPath(At("Vault/Parts/Bolt.sldprt"), out _);
        vault.GetFileFromPath(At("Vault/Top.sldasm"), out var top);
        object version = 0, copies = Directory.CreateDirectory(At("Copies")).FullName, topID = top.ID, own = "";
        bolt.GetFileCopy(0, ref version, ref copies, 1, "Renamed.sldprt");
        // An integer target is read as a folder ID, here the vault root, so the copy lands at
        // Vault/Bolt.sldprt.
        bolt.GetFileCopy(0, ref version, ref topID);
        bolt.GetFileCopy(0, ref version, ref own);
        Assert.Equal("Material=Steel", File.ReadAllText(At("Copies/Renamed.sldprt")));
        Assert.Equal("Material=Steel", File.ReadAllText(At("Vault/Bolt.sldprt")));
    }

    [Fact]
    public void WalksWhereAFileIsUsedAndWhatItReferences()
    {
        var bolt = (IEdmReference7)vault.GetFileFromPath(At("Vault/Parts/Bolt.sldprt"), out var parts).GetReferenceTree(parts.ID);
        var top = vault.GetFileFromPath(At("Vault/Top.sldasm"), out var folder).GetReferenceTree(folder.ID);
        var project = "";
        Assert.Equal(new[] { At("Vault/Top.sldasm") }, Walk(bolt, bolt.GetFirstParentPosition(0, false)));
        Assert.True(bolt.GetFirstChildPosition(ref project, true, true).IsNull);
        // Children come in the order Top's text lists them, not sorted.
        Assert.Equal(new[] { At("Vault/Parts/Bolt.sldprt"), At("Vault/Parts/Nut.sldprt") }, Walk(top, top.GetFirstChildPosition(ref project, true, true)));
    }
}
