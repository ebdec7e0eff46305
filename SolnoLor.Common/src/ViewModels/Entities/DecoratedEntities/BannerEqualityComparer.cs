using System.Collections.Generic;
using SolnoLor.Entities.Banners;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    /// <summary>
    /// Banners are the same banner when their mnemonics match, and, when the type check is
    /// applied, their types too.
    /// </summary>
    public class BannerEqualityComparer : IEqualityComparer<Banner>
    {
        private readonly bool _equalityCheckTypeApplied;

        public BannerEqualityComparer(bool equalityCheckTypeApplied)
        {
            _equalityCheckTypeApplied = equalityCheckTypeApplied;
        }

        public bool Equals(Banner x, Banner y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.Mnemonic == y.Mnemonic && (!_equalityCheckTypeApplied || x.Type == y.Type);
        }

        public int GetHashCode(Banner obj)
        {
            return obj?.Mnemonic?.GetHashCode() ?? 0;
        }
    }
}
