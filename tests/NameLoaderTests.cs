/*
 * Checks NameLoader alone. Its two word lists have no empty entries, and each of its three names
 * is a first name plus a surname from them. RemoveName blanks names from index 0 onward, and extra
 * calls leave all three blank.
 */
using Xunit;

public class NameLoaderTests : GameTest
{
	[Fact]
	public void BuildsThreeRiderNamesAndBlanksThemFromTheFirst()
	{
		var loader = new NameLoader();
		Assert.DoesNotContain("", loader.m_FirstNameString);
		Assert.DoesNotContain("", loader.m_SurnameString);
		Assert.Equal(3, loader.Names.Length);
		foreach (string name in loader.Names)
		{
			string[] parts = name.Split(' ');
			Assert.Contains(parts[0], loader.m_FirstNameString);
			Assert.Contains(parts[1], loader.m_SurnameString);
		}
		loader.RemoveName();
		Assert.Equal("", loader.Names[0]);
		Assert.NotEqual("", loader.Names[1]);
		loader.RemoveName();
		loader.RemoveName();
		loader.RemoveName();
		Assert.Equal(new[] { "", "", "" }, loader.Names);
	}
}
