namespace Soltera.Data
{
    /// <summary>
    /// The Soltera.Data namespace contains various value enumeration 
    /// miscellaneous support objects used in the Soltera transaction and
    /// reporting API calls.
    /// </summary>
    class NamespaceDoc
    {
    }
}
