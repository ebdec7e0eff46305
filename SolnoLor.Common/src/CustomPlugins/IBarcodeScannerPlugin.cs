/*
 * Declares the scanner contract a platform implements. Scan is the only asynchronous member and
 * yields the result as a string, while Close and SwitchTorch act synchronously.
 */
using System.Threading.Tasks;

namespace SolnoLor.Common.CustomPlugins
{
    public interface IBarcodeScannerPlugin
    {
        /// <summary>
        /// Метод, вызывающий сканировать
        /// </summary>
        Task<string> Scan();
        /// <summary>
        /// Мето закрещивающий сканирование
        /// </summary>
        void Close();
        /// <summary>
        /// Переключить фонарик
        /// </summary>
        void SwitchTorch();
    }
}
