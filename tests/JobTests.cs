using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void splash_opens_the_start_menu_after_two_seconds() {
		Run.from("logo");
		Assert.DoesNotContain("scene loading", Run.says("wait 1.9"));
		Assert.Contains("scene loading\nscene start01", Run.says("wait 0.2"));
	}
}
