namespace Soltera.Utilities.Configuration
{
    /// <summary>
    /// The Soltera.Utilities namespace contains generic configuration and CSV utilties 
    /// used in the Soltera API implementation
    /// </summary>
    class NamespaceDoc
    {
    }
}
