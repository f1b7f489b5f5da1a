/*
 * Round-trips an Errors value through DataContractSerializer and checks its XML element names and
 * the raw code. It also checks that every ErrorNumbers value carries one of two fixed high-bit
 * prefixes, chosen by whether its name starts with UI_.
 */
using Xunit;

namespace Ixledor.Tests
{
	public class ErrorsTests
	{
		[Fact]
		public void ErrorsCarryTheirFieldNamesAndTheRawCode()
		{
			string xml;
			Errors errors = TestSupport.RoundTrip(new Errors { errorCode = (uint)ErrorNumbers.SERVICE_HOSTEDNETWORK_SETSETTINGS, errorText = "no settings" }, out xml);

			Assert.Contains("<errorCode>3472887811</errorCode>", xml);
			Assert.Contains("<errorText>no settings</errorText>", xml);
			Assert.Equal("SERVICE_HOSTEDNETWORK_SETSETTINGS", ((ErrorNumbers)errors.errorCode).ToString());
			Assert.Equal("no settings", errors.errorText);
			// 0x12345 has no name in ErrorNumbers, so ToString falls back to the decimal number.
			Assert.Equal("74565", ((ErrorNumbers)0x12345u).ToString());
			foreach (ErrorNumbers code in System.Enum.GetValues(typeof(ErrorNumbers)))
				Assert.Equal(code.ToString().StartsWith("UI_") ? 0xCF100000u : 0xCF000000u, (uint)code & 0xFFF00000u);
		}
	}
}
