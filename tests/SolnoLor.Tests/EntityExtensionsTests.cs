/*
 * Pins down the string and number helpers: HasValue treats whitespace-only text as no value, F
 * uses the receiver as a composite format string, CompareIgnoreCaseAndTrim ignores case and outer
 * spaces, and GetDeclension picks one of three word forms for a count.
 */
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;
using Xunit;

namespace SolnoLor.Tests
{
    public class EntityExtensionsTests
    {
        [Fact]
        public void HasValueIsFalseForNullEmptyAndBlank()
        {
            Assert.False(((string)null).HasValue());
            Assert.False("".HasValue());
            Assert.False("  ".HasValue());
            Assert.True(" a ".HasValue());
        }

        [Fact]
        public void FFormatsWithTheStringAsFormat()
        {
            Assert.Equal("№ 5 из 7", "№ {0} из {1}".F(5, 7));
        }

        [Fact]
        public void CompareIgnoreCaseAndTrimIgnoresCaseAndOuterSpaces()
        {
            Assert.True(" А123ВС ".CompareIgnoreCaseAndTrim("а123вс"));
            Assert.False("А123ВС".CompareIgnoreCaseAndTrim("А123ВХ"));
            // A null argument compares as unequal rather than throwing.
            Assert.False("А123ВС".CompareIgnoreCaseAndTrim(null));
        }

        [Fact]
        public void GetDeclensionPicksTheRussianFormForTheNumber()
        {
            // 21 ends in 1 and takes the first form, 3 takes the second, and 12 takes the third
            // although it ends in 2, so the choice depends on more than the last digit.
            Assert.Equal("день", 21.GetDeclension("день", "дня", "дней"));
            Assert.Equal("дня", 3.GetDeclension("день", "дня", "дней"));
            Assert.Equal("дней", 12.GetDeclension("день", "дня", "дней"));
        }
    }
}
