using System.Runtime.CompilerServices;

// The tests drive internal classes (CSProcessTalroLix) the way the program itself calls them.
[assembly: InternalsVisibleTo("Tests")]
