namespace Salon
{
    /// <summary>
    /// Plain pair of settable strings, null until assigned and never validated.
    /// </summary>
    public class SocialMedia
    {
        public string Icon { get; set; }
        public string Target { get; set; }
    }
}
