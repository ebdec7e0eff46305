namespace SolnoLor.Common.ViewModels.Support
{
    /// <summary>
    /// Navigation parameters of <see cref="SupportViewModel"/>; property names are the Init parameter names.
    /// </summary>
    public class SupportViewModelArgs
    {
        public SupportViewModelArgs(bool unauth)
        {
            this.unauth = unauth;
        }

        public bool unauth { get; }

        public string categoryCode { get; set; }
    }
}
