/*
 * Logs in to the vault named by the first argument and searches for files matching the second
 * argument. For each hit it prints the file's folder ID and parents, notes any references, and
 * copies the file into the folder given as the third argument.
 */
using System;
using System.IO;
using EdmLib;

IEdmVault5 vault = new EdmVault5();
vault.LoginAuto(args[0], 0);
if (!vault.IsLoggedIn)
{
    Console.WriteLine($"Not logged in to {args[0]}.");
    return 1;
}

var search = (IEdmSearch8)vault.CreateSearch();
search.FileName = args[1];
// The card-variable filter needs both the fourth and the fifth arguments.
if (args.Length > 4)
{
    object variable = args[3], value = args[4];
    search.AddVariable2(ref variable, ref value);
}

var result = search.GetFirstResult();
if (result == null)
    Console.WriteLine("No files found.");
for (; result != null; result = search.GetNextResult())
{
    var file = vault.GetFileFromPath(result.Path, out var folder);
    Console.WriteLine($"{result.Path} (folder {folder.ID})");
    var reference = (IEdmReference7)file.GetReferenceTree(folder.ID);
    // GetNextParent advances pos itself, so the loop needs no step.
    for (var pos = reference.GetFirstParentPosition(0, false); !pos.IsNull;)
        Console.WriteLine($"  used in {((IEdmReference7)reference.GetNextParent(pos)).FoundPath}");
    var project = "";
    if (!reference.GetFirstChildPosition(ref project, true, true).IsNull)
        Console.WriteLine("  references other files");
    object version = 0, target = Path.GetFullPath(args[2]);
    file.GetFileCopy(0, ref version, ref target);
    Console.WriteLine($"  copied to {Path.Combine((string)target, result.Name)}");
}
return 0;
