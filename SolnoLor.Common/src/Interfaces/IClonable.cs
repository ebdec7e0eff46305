namespace SolnoLor.Common.Interfaces
{
    /// <summary>
    /// Clone to another format without logic
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IClonable<T>
    {
        /// <summary>
        /// Returns a T copy of this object.
        /// </summary>
        T Clone();
    }
}
