using System;
using Soltera.Web.Client;

namespace Soltera.Data
{
    /// <summary>
    /// Encapsulates the merchant account creditials 
    /// </summary>
    public class SolteraAccount
    {
        /// <summary>
        /// Constructs a merchant account credientia by providing the
        /// transaction processing gateway provided account ID and accesskey.
        /// The accountid could point to a specific merchant location in the
        /// Soltera management portal system.
        /// </summary>
        /// <param name="accountID">Soltera management portal assigned account id</param>
        /// <param name="accessKey">Soltera management portal assigned auth key for real time processing</param>
        public SolteraAccount(String accountID, String accessKey)
        {
            // Nothing is checked here, so a null or empty ID or key is stored as given. The
            // setters are protected, so only subclasses can change the credentials after
            // construction.
            AccountID = accountID;
            AccessKey = accessKey;
        }

        /// <summary>
        /// Soltera management portal assigned account ID that can be merchant location
        /// specific
        /// </summary>
        public string AccountID { get; protected set; }

        /// <summary>
        /// Soltera management portal assigned Auth key
        /// </summary>
        public string AccessKey { get; protected set; }
    }
}
