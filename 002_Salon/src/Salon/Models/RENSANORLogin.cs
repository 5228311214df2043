/*
 * Holds the login form: username and password fields, plus submit, sign-up, forgot-password and
 * register-with strings.
 */
namespace Salon.Models
{
    public class RENSANORLogin
    {
        public RENSANORTextField Username { get; set; }
        public RENSANORTextField Password { get; set; }

        public string Submit { get; set; }
        public string Signup { get; set; }

        public string ForgotPassword { get; set; }
        public string RegisterWith { get; set; }
    }
}
