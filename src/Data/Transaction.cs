/*
 * Holds one transaction report row with every field kept as a string, filled by XML
 * deserialization under a transaction root element or by CSV deserialization. TransactionID wraps
 * transaction_id. XML reads the id through the TransactionID property under the transaction_id
 * element name, since the plain property is marked XmlIgnore. TransactionID itself is marked
 * CsvIgnore, so it is not a CSV column.
 */
using System;
using Soltera.Utilities.Csv;
using System.Xml.Serialization;

namespace Soltera.Data
{
    /// <summary>
    /// Encapsulate a Soltera transacation record that has been retrieved
    /// as partof the Soltera transaction report
    /// </summary>
    [XmlRoot("transaction")]
    public class Transaction
    {
        /// <summary>
        /// Transaction ID assigned by the gateway
        /// </summary>
        [XmlElement("transaction_id")]
        [CsvIgnore]
        public String TransactionID
        {
            // Both accessors go through the transaction_id property, so a value set under either
            // name is read back under both.
            get { return transaction_id; }
            set { transaction_id = value; }
        }

        /// <summary>
        /// Transaction ID assigned by the gateway
        /// </summary>
        [XmlIgnore]
        public String transaction_id { get; set; }
        /// <summary>
        /// Without attributes, XmlSerializer maps each of these properties to an element of the
        /// same snake_case name.
        /// </summary>
        public String account_id { get; set; }
        public String authorization_date { get; set; }
        public String tender_type { get; set; }
        public String transaction_type { get; set; }
        public String keyed { get; set; }
        public String swiped { get; set; }
        /// <summary>
        /// Amounts, dates and flags stay as the text received; nothing in this class parses or
        /// checks them.
        /// </summary>
        public String transaction_amount { get; set; }
        public String name { get; set; }
        public String card_brand { get; set; }
        public String last4 { get; set; }
        public String card_expiration { get; set; }
        public String description { get; set; }
        public String user_data { get; set; }
        public String authorization_msg { get; set; }
        public String authorization_code { get; set; }
        public String avs_response { get; set; }
        public String cvv2_response { get; set; }
        public String ip_address { get; set; }
        public String cashier { get; set; }
        public String street_address1 { get; set; }
        public String city { get; set; }
        public String state { get; set; }
        public String zip { get; set; }
        public String country { get; set; }
        public String phone { get; set; }
        public String email { get; set; }
        public String group { get; set; }
        public String refund_id { get; set; }
        public String custom_id { get; set; }
        public String action_date { get; set; }
        public String noc_data { get; set; }
        public String recurring_id { get; set; }
        public String batch_id { get; set; }
        public String batch_date { get; set; }
    }
}
