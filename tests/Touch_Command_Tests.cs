/*
 * Checks which payload TouchSameObject sends to its SendTo objects. With Enable_Touch_Same off
 * nothing arrives. Once enabled, it sends the first payload whose flag is set, in the order
 * string, int, float, Vector2, bool, and calls the method with no argument when no flag is set.
 * Receiver records each call through overloads sharing one name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Touch_Command_Tests
{
	/// <summary>Records what each overload of Receive was called with.</summary>
	class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Holds each received value in call order, so the final assert checks both the values and
		/// their order.
		/// </summary>
		public List<object> Got = new List<object>();
		void Receive(string value) { Got.Add(value); }
		void Receive(int value) { Got.Add(value); }
		void Receive(float value) { Got.Add(value); }
		void Receive(Vector2 value) { Got.Add(value); }
		void Receive(bool value) { Got.Add(value); }
		void Receive() { Got.Add("no argument"); }
	}

	[Fact]
	public void Release_on_the_same_object_sends_the_first_payload_flag_set()
	{
		Engine.Reset();
		Receiver receiver = new GameObject("receiver").AddComponent<Receiver>();
		Touch_Up_Down_Send_Command touch = new GameObject("button").AddComponent<Touch_Up_Down_Send_Command>();
		touch.SendTo = new[] { receiver.gameObject };
		touch.Touch_Same_FunctionName = "Receive";
		touch.Touch_Same_StringMessage = "text";
		touch.Touch_Same_Integer = 7;
		touch.Touch_Same_Float = 2.5f;
		touch.Touch_Same_Vector2 = new Vector2(1, 2);
		touch.Touch_Same_Boolean = true;

		touch.TouchSameObject();
		// Nothing is sent while Enable_Touch_Same is off, even with a function name and payloads
		// set.
		Assert.Empty(receiver.Got);

		touch.Enable_Touch_Same = true;
		// Clearing one flag after each call shows which payload takes precedence: string, then
		// int, float, Vector2 and bool, and last the call with no argument.
		touch.Send_Touch_Same_String = touch.Send_Touch_Same_Integer = touch.Send_Touch_Same_Float = touch.Send_Touch_Same_Vector2 = touch.Send_Touch_Same_Boolean = true;
		touch.TouchSameObject();
		touch.Send_Touch_Same_String = false;
		touch.TouchSameObject();
		touch.Send_Touch_Same_Integer = false;
		touch.TouchSameObject();
		touch.Send_Touch_Same_Float = false;
		touch.TouchSameObject();
		touch.Send_Touch_Same_Vector2 = false;
		touch.TouchSameObject();
		touch.Send_Touch_Same_Boolean = false;
		touch.TouchSameObject();

		Assert.Equal(new object[] { "text", 7, 2.5f, new Vector2(1, 2), true, "no argument" }, receiver.Got);
	}
}
