using System.Text.RegularExpressions;
using Xunit;
using Verifier = CDKEYVerifier.CDKEYVerifier;

namespace PrompterPro20SE.Tests
{
    public class CDKEYVerifierTests
    {
        [Fact]
        public void GeneratedKeyHasFourGroupsOfFourDigitsAndVerifies()
        {
            string key = Verifier.genkey("user@example.com");

            // The key is four groups of four digits joined by hyphens, 19 characters in all.
            Assert.Matches(new Regex(@"^\d{4}-\d{4}-\d{4}-\d{4}$"), key);
            Assert.True(Verifier.verify("user@example.com", key));
        }

        [Fact]
        public void KeyWithAnotherRemainderIsRefused()
        {
            string key = Verifier.genkey("user@example.com");
            char last = key[key.Length - 1];
            // Adds one to the last digit, wrapping 9 to 0, so that only the final character
            // changes; for example 1234 becomes 1235.
            string changed = key.Substring(0, key.Length - 1) + (char)('0' + (last - '0' + 1) % 10);

            Assert.False(Verifier.verify("user@example.com", changed));
        }
    }
}
