/*
 * Pairs an input's entered text with its placeholder for the form models.
 */
namespace Salon.Models
{
    public class RENSANORTextField
    {
        public string Text { get; set; }
        public string Placeholder { get; set; }
    }
}
