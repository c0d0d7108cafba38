namespace Soltera.Data
{
    /// <summary>
    /// Encapsulates a Person POCO with first name, last name, address, phone and
    /// email.
    /// </summary>
    public class Person
    {
        /// <summary>
        /// Leaves every field null, including Address.
        /// </summary>
        public Person() { }

        /// <summary>
        /// Constructs a partial person with first and last name
        /// </summary>
        /// <param name="firstName">First name</param>
        /// <param name="lastName">Last name</param>
        public Person(string firstName, string lastName)
        {
            // Address, phone and email stay null until set.
            FirstName = firstName;
            LastName = lastName;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Address Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }
}
