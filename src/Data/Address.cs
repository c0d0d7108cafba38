/*
 * Plain mutable postal address with a public parameterless constructor and settable string parts;
 * nothing is validated, so any part may be null.
 */
namespace Soltera.Data
{
    /// <summary>
    /// Encapsulates a postal address POCO
    /// </summary>
    public class Address
    {
        public Address() { }

        public string StreetAddress1 { get; set; }
        public string StreetAddress2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
    }
}
