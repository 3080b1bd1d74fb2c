// Files of every part say "using JetBrains.ReSharper.Annotations;": the attributes themselves come from the
// JetBrains.Annotations package (a global using of the build), this declaration lets the namespace exist.
namespace JetBrains.ReSharper.Annotations
{
}
