/*
 * Keeps four text slots, each backed by its own TextBuilder3, with read and write methods that
 * pass values to and from that slot's builder.
 */
namespace CloudStorage2;

using System;


internal sealed class StringStore {
	private TextBuilder3 first = new TextBuilder3();
	private TextBuilder3 second = new TextBuilder3();
 
	private TextBuilder3 third = new TextBuilder3();
	private TextBuilder3 fourth = new TextBuilder3();
  
	public StringStore() {
		ResetAll();
	}
  
	/// <summary>
	/// Parameters come in second, third, fourth, first order, so the last argument fills the first
	/// slot.
	/// </summary>
	public StringStore(String secondValue, String thirdValue, String fourthValue, String firstValue) {
		ResetAll();
		WriteSecond(secondValue);
		WriteThird(thirdValue);
		WriteFourth(fourthValue);
		WriteFirst(firstValue);
	}
   
	public void ResetAll() {
		first.Reset();
		second.Reset();
		third.Reset();
		fourth.Reset();
	}
   
	public String ReadFirst() {
		return first.AsString();
	}
  
	public void WriteFirst(String value) {
		first.SetTo(value);
	}
 
	public String ReadSecond() {
		return second.AsString();
	}
   
	public void WriteSecond(String value) {
		second.SetTo(value);
	}
 
	public String ReadThird() {
		return third.AsString();
	}
   
	public void WriteThird(String value) {
		third.SetTo(value);
	}

	public String ReadFourth() {
		return fourth.AsString();
	}

	public void WriteFourth(String value) {
		fourth.SetTo(value);
	}

	/// <summary>
	/// MemberwiseClone copies only the four references, so the clone shares its builders with this
	/// instance and a write through either one is seen by both.
	/// </summary>
	public Object Clone() {
		return MemberwiseClone();
	}
}
