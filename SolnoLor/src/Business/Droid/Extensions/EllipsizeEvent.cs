/*
 * Delegate carrying a single bool named ellipsized, returning nothing.
 */
namespace SolnoLor.Business.Droid.Extensions
{
    public delegate void EllipsizeEvent(bool ellipsized);
}
