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
	/// Parameters run second, third, fourth, first, not field order; callers must pass values in
	/// this sequence.
	/// </summary>
	public StringStore(String secondValue, String thirdValue, String fourthValue, String firstValue) {
		ResetAll();
		WriteSecond(secondValue);
		WriteThird(thirdValue);
		WriteFourth(fourthValue);
		WriteFirst(firstValue);
	}
   
	public void ResetAll() {
		first.K();
		second.K();
		third.K();
		fourth.K();
	}
   
	public String ReadFirst() {
		return first.t();
	}
  
	public void WriteFirst(String value) {
		first.y(value);
	}
 
	public String ReadSecond() {
		return second.t();
	}
   
	public void WriteSecond(String value) {
		second.y(value);
	}
 
	public String ReadThird() {
		return third.t();
	}
   
	public void WriteThird(String value) {
		third.y(value);
	}

	public String ReadFourth() {
		return fourth.t();
	}

	public void WriteFourth(String value) {
		fourth.y(value);
	}

	/// <summary>
	/// MemberwiseClone copies the four field references, so a clone shares the same TextBuilder3
	/// instances; writing or resetting through one store changes what the other reads.
	/// </summary>
	public Object Clone() {
		return MemberwiseClone();
	}
}
