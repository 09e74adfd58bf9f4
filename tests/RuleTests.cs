/*
 * Checks the rules the story rests on: every node the levels name can be found, HotSpot objects
 * receive their click scripts, and answer links filter on flags, set flags, run actions and go to
 * targets. The last fact repeats the operations with the State object deactivated.
 */
using UnityEngine;
using Xunit;
using static Scene;

// the rules that the story's jobs rest on
public class RuleTests {
	[Fact]
	public void StoryHoldsEveryNodeAndHotspotsGetTheirScripts() {
		// Objects are tagged HotSpot before the first Frame, which is when they receive their
		// scripts.
		Level("radiohotspot", "droidaccost");
		Find("radiohotspot").tag = "HotSpot";
		Find("droidaccost").tag = "HotSpot";
		Frame();
		foreach (string node in new[] { "droidaccost", "fe1windowb", "fe1clotheslinec", "fe3hatchb", "fe2windowb", "droidsmash", "droidsmashb", "float1", "float2",
				"fe1clothes1", "fe1clothes1b", "roofdronebits", "roofdronebitsb", "inspectors", "Android", "AndroidTool", "RoofDroid", "TempGartley", "dummy", "BumConvo" })
			Assert.True(O.FindId(node) >= 0, node);
		Assert.Equal(-1, O.FindId("nowhere"));
		// radiohotspot gets the caption Radio and click type 1, while droidaccost gets an
		// ObjectClick but no MouseOver.
		Assert.Equal("Radio", Get<MouseOver>("radiohotspot").MouseOverText);
		Assert.Equal(1, Get<ObjectClick>("radiohotspot").ClickType);
		Assert.Null(Get<MouseOver>("droidaccost"));
		Assert.NotNull(Get<ObjectClick>("droidaccost"));
	}

	[Fact]
	public void AnswersFollowFlagsSetThemExecAndGoOn() {
		Level("spot");
		// Inline story: ":: name" starts a node, "description|" gives its text, and each link is
		// "[[Label<op,arg,...|target]]". ifTrue and ifFalse show the link by a flag, setTrue and
		// setFalse write flags, and exec runs an action. A link without a target, or with a
		// missing one such as nowhere, closes the item.
		O.TwineTxt = new TextAsset { text = ":: one\ndescription|Node one.\n[[Yes<ifTrue,f|two]]\n[[No<ifFalse,f]]\n[[Set<setTrue,g,setFalse,h,exec,EnableBack]]\n:: two\ndescription|Node two.\n[[Back|one]]\n[[Gone|nowhere]]\n" };
		Frame();
		O.SetItemClicked(Find("spot"));
		O.Examine("one");
		Frame();
		// Before any setFlag, f counts as false, so only No shows.
		Assert.True(!Shows("button: Yes") && Shows("button: No"));
		S.setFlag("f", false);
		Frame();
		Assert.True(!Shows("button: Yes") && Shows("button: No"));
		S.setFlag("f", true);
		Frame();
		Assert.True(Shows("button: Yes") && !Shows("button: No"));
		Choose("Set");
		Assert.True(S.getFlag("g"));
		Assert.False(S.getFlag("h"));
		Assert.True(C.cornerBack);
		Assert.False(O.ItemText);
		O.Examine("one");
		Choose("Yes");
		Assert.True(Shows("box: Node two."));
		Choose("Gone");
		Assert.False(O.ItemText);
		// Following the link to nowhere writes no log line starting with Error.
		Assert.DoesNotContain(Engine.log, s => s.StartsWith("Error"));
	}

	[Fact]
	public void AnswersWithOpsWorkInASceneWithoutState() {
		Level("spot");
		// With State inactive, flag conditions read as false and the Set answer still runs
		// EnableBack without an error.
		Find("State").active = false;
		O.TwineTxt = new TextAsset { text = ":: one\ndescription|Node one.\n[[Yes<ifTrue,f]]\n[[No<ifFalse,f]]\n[[Set<setTrue,g,setFalse,h,exec,EnableBack]]\n" };
		Frame();
		O.SetItemClicked(Find("spot"));
		O.Examine("one");
		Frame();
		Assert.True(!Shows("button: Yes") && Shows("button: No"));
		Choose("Set");
		Assert.True(C.cornerBack);
		Assert.DoesNotContain(Engine.log, s => s.StartsWith("Error"));
	}
}
