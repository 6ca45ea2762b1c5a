using Xunit;
namespace Infragistics.Win.Tests
{
	public class Smoke { [Fact] public void Loads() { Assert.NotNull(typeof(Infragistics.Win.Appearance)); } }
}
