namespace Soltera.Utilities
{
    /// <summary>
    /// This namespace holds utility methods for generic, cross project, functionality.
    /// </summary>
    class NamespaceDoc
    {
    }
}
