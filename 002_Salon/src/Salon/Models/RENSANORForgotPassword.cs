/*
 * Holds the forgot-password form: a username field plus submit and register-with labels.
 */
namespace Salon.Models
{
    public class RENSANORForgotPassword
    {
        public RENSANORTextField Username { get; set; }
        public string Submit { get; set; }
        public string RegisterWith { get; set; }
    }
}
