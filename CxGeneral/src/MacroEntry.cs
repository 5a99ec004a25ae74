using Belvelio;

public class MacroEntry
{

    public const string Custom = "##";

    public string Name; //name of macro -> "name"
    public string Subst; //substitution -> %name%
    public string[] Parms; //null if variable, notnull if function?
    //found props, not to serialize
    public int IndexFound = -1; //where a macro was found
    /// <summary>
    /// Both found fields start at -1, meaning no match has been recorded yet.
    /// </summary>
    public int Length = -1; //length of macro

}
