/*
 * Checks PageValidate's text cleaning and number test on fixed inputs, without the site.
 */
using CALRELIO.Common;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// The input checks the login and the admin forms rest on.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void InputTextDropsMarkupAndInjectionCharactersAndCuts()
        {
            Assert.Equal("admin", PageValidate.InputText("  <b>admin</b>  ", 30));
            // The quote and the two dashes are removed while the space before them stays, so the
            // result ends in a space; it is not trimmed after cleaning.
            Assert.Equal("x or 1=1 ", PageValidate.InputText("x' or 1=1 --", 30));
            Assert.Equal("abc", PageValidate.InputText("abcdef", 3));
            Assert.Equal("", PageValidate.InputText(null, 3));
        }

        [Fact]
        public void IsNumberTakesDigitsOnly()
        {
            Assert.True(PageValidate.IsNumber("120"));
            Assert.False(PageValidate.IsNumber("12a"));
            Assert.False(PageValidate.IsNumber(""));
        }
    }
}
