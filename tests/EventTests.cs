/*
 * Checks event dispatch through SDEventManager, then the life bar, the per-axis vector product and
 * the serialized glyph and kerning tables. Local messages reach only the sending object's
 * handlers, while broadcasts reach the broadcast handlers of every manager.
 */
using System.Collections.Generic;
using SDEvents;
using SDFrame.VectorOperations;
using TypogenicText;
using UnityEngine;
using Xunit;

public class EventTests : SceneTest
{
	[Fact]
	public void localEventsReachTheirObjectAndBroadcastsReachEveryManager()
	{
		var a = make(0, 0, typeof(SDEventManager));
		var b = make(0, 0, typeof(SDEventManager));
		var heard = new List<string>();
		// Local events carry their sender, checked here against a.
		a.registerLocalHandler<Killed>(e => heard.Add("a local from " + (e.sender == a)));
		b.registerLocalHandler<Killed>(e => heard.Add("b local"));
		a.registerBroadcastHandler<Jump>(e => heard.Add("a broadcast"));
		b.registerBroadcastHandler<Jump>(e => heard.Add("b broadcast"));

		a.messageLocal(new Killed());
		b.messageBroadcast(new Jump());
		// No Damage handler exists, so nothing is added; heard lists the handlers in the order
		// they ran.
		a.messageLocal(new Damage(1));

		Assert.Equal(new[] { "a local from True", "a broadcast", "b broadcast" }, heard);
	}

	[Fact]
	public void dispatchIsByExactTypeInOrderOncePerDelegateUntilRemovedOrCleared()
	{
		var go = make(0, 0, typeof(SDEventManager));
		var heard = new List<int>();
		SDEventManager.EventHandler<Damage> first = e => heard.Add(1);
		go.registerLocalHandler(first);
		// The same delegate registered twice still runs once, as the expected [1, 2] shows.
		go.registerLocalHandler(first);
		go.registerLocalHandler<Damage>(e => heard.Add(2));
		// A handler for the base Event type does not run for Damage, because dispatch matches the
		// exact type.
		go.registerLocalHandler<SDEvents.Event>(e => heard.Add(3));
		go.registerBroadcastHandler<Jump>(e => heard.Add(4));

		go.messageLocal(new Damage(1));
		Assert.Equal(new[] { 1, 2 }, heard);

		heard.Clear();
		go.events().handlersMaintanance();
		go.events().removeEventListener(first);
		// After first is removed and broadcasts are cleared, only the second Damage handler
		// answers.
		SDEventManager.clearBroadcastListeners();
		go.messageLocal(new Damage(1));
		go.messageBroadcast(new Jump());
		Assert.Equal(new[] { 2 }, heard);
	}

	[Fact]
	public void lifeBarScalesItsFirstChildAndClampsNegatives()
	{
		var template = make(0, 0);
		new GameObject("Fill").transform.parent = template.transform;
		var settings = template.AddComponent<LifeBar>();
		settings.maxValue = 10;
		// The copy made from the template starts at 5 / 10, so its first child's x scale is 0.5.
		settings.initialValue = 5;

		var bar = ((GameObject)Object.Instantiate(template)).GetComponent<LifeBar>();
		Assert.Equal(0.5f, bar.transform.GetChild(0).localScale.x);

		bar.value = 7.5f;
		Assert.Equal(0.75f, bar.transform.GetChild(0).localScale.x);
		// A negative value is stored as 0 and shrinks the child's x scale to 0.
		bar.value = -3;
		Assert.Equal(0, bar.value);
		Assert.Equal(0, bar.transform.GetChild(0).localScale.x);
	}

	[Fact]
	public void componentMultMultipliesEachAxis()
	{
		Assert.Equal(new Vector3(4, 10, 18), new Vector3(1, 2, 3).componentMult(new Vector3(4, 5, 6)));
	}

	[Fact]
	public void glyphTablesSetGetRemoveAndKern()
	{
		var kerning = new KerningDictionary();
		kerning.Set(65, 1.5f);
		// Set overwrites an existing key, Remove of an absent key does nothing, and Get of a
		// missing key gives 0.
		kerning.Set(65, 2f);
		kerning.Set(66, 3f);
		kerning.Remove(66);
		kerning.Remove(99);
		Assert.Equal(1, kerning.Count);
		Assert.Equal(2f, kerning.Get(65));
		Assert.Equal(0f, kerning.Get(66));

		var glyph = new TGlyph(new Rect(0, 0, 8, 8), 1, 2, 8);
		// A glyph without a kerning table reports 0.
		Assert.Equal(0f, glyph.GetKerning(65));
		glyph.kerning = kerning;
		Assert.Equal(2f, glyph.GetKerning(65));
		Assert.Equal(0f, glyph.GetKerning(67));

		var glyphs = new GlyphDictionary();
		glyphs.Set(65, glyph);
		TGlyph found;
		Assert.True(glyphs.TryGetValue(65, out found));
		Assert.Same(glyph, found);

		var source = make(0, 0).AddComponent<TypogenicText.TypogenicText>();
		var click = new TypogenicGlyphClickEvent(source, Vector3.up, 3);
		Assert.Same(source, click.source);
		Assert.Equal(Vector3.up, click.point);
		Assert.Equal(3, click.index);
	}

	[Fact]
	public void tryGetValueWipesMismatchedLists()
	{
		var kerning = new KerningDictionary();
		kerning.Set(65, 2f);
		// Reflection reaches the private keys list and adds a key with no value, so keys and
		// values differ in length; TryGetValue then fails even for 65 and empties the table.
		var keys = (List<int>)typeof(SerializedDictionary<int, float>).GetField("keys", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(kerning);
		keys.Add(66);

		float value;
		Assert.False(kerning.TryGetValue(65, out value));
		Assert.Equal(0, kerning.Count);
	}
}
