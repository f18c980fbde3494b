/*
 * Checks how pins count as down, by tilt or by dropping below the lane, and that every thirtieth
 * knocked pin adds a life.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PinTests
{
	[Fact]
	public void PinIsDownWhenTippedPastTwoThirtyOrBelowDeadHeightAndCountedOnce()
	{
		Start(2);
		var pins = Get<PinController>("Pin Controller");
		var row = GameObject.Find("Pins").transform.Cast<Transform>().ToList();
		// A tilt of 40 degrees about x leaves the pin standing, while 60 knocks it down and grays
		// its second material.
		row[0].rotation = Quaternion.Euler(-40, 0, 0);
		Frames(1);
		Assert.Equal(0, pins.pinsDown);
		row[0].rotation = Quaternion.Euler(-60, 0, 0);
		Frames(1);
		Assert.Equal(1, pins.pinsDown);
		Assert.Equal(Color.gray.ToString(), row[0].renderer.materials[1].color.ToString());
		row[0].position = new Vector3(0, -20, 146);
		row[1].position = new Vector3(0, -20, 147.5f);
		Frames(2);
		Assert.Equal(2, pins.pinsDown);
		// Pins dropped below the lane are destroyed. row[0], already down, is not counted again,
		// so the total is 2, and the row's PinGroup also counts 2.
		Assert.False(row[0] || row[1]);
		Assert.Equal(2, Get<PinGroup>("Pins").pinsDown);
	}

	[Fact]
	public void EveryThirtiethPinGivesAnExtraLife()
	{
		Start(2);
		var pins = Get<PinController>("Pin Controller");
		for (int i = 0; i < 29; i++) pins.pinKnockDown();
		Assert.Equal(2, Ball.lives);
		pins.pinKnockDown();
		Assert.Equal(3, Ball.lives);
		for (int i = 0; i < 30; i++) pins.pinKnockDown();
		Assert.Equal(4, Ball.lives);
	}
}
