using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class DebugTests : Frame
{
	readonly ITestOutputHelper o;
	public DebugTests(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Dbg()
	{
		SystemInfo.supportsAccelerometer = true;
		PlayerPrefsX.SetBool("isTouchControlsEnabled", true);
		GameObject character = Play();
		var list = (System.Collections.IList)typeof(InputHandler).GetField("inputControllers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		foreach (var c in list) o.WriteLine(c.GetType().Name);
		Find("btnRight").SendMessage("OnPress", true);
		for (int i = 0; i < 5; i++) { Run(0.1f); o.WriteLine(character.rigidbody.velocity + " " + InputHandler.movingRight + " " + TouchButtonController.touchBtnRightPressed + " " + character.GetComponent<InputHandler>().enabled); }
		o.WriteLine(Output);
	}
}
