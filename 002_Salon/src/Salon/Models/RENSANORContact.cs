/*
 * Holds RENSANORContact, an empty class with only a parameterless constructor, and a thank-you
 * list row whose six fields are all strings.
 */
namespace Salon.Models
{
    public class RENSANORContact
    {
        public RENSANORContact()
        {
        }
    }

    public class RENSANORThankYouListItem
    {
        public string Date { get; set; }
        public string TimeHeader { get; set; }
        public string Time { get; set; }
        public string ServiceName { get; set; }
        public string PersonName { get; set; }
        public string Amount { get; set; }
    }
}
