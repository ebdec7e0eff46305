using System.Windows.Input;

namespace SolnoLor.Client.Droid
{
    /// <summary>
    /// Runs a command that takes no parameter: command.Execute() instead of command.Execute(null).
    /// </summary>
    public static class CommandExtensions
    {
        public static void Execute(this ICommand command)
        {
            command.Execute(null);
        }
    }
}
