namespace SolnoLor.Common.Clients
{
    /// <summary>
    /// Navigation parameters of the login screen after a forced logout; the property name is the
    /// LoginViewModel.Init parameter name.
    /// </summary>
    public class ForceLogoutArguments
    {
        public ForceLogoutArguments(bool isRevoke)
        {
            this.isRevoke = isRevoke;
        }

        public bool isRevoke { get; }
    }
}
