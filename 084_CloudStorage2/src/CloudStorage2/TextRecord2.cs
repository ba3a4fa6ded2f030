using System;

#pragma warning disable 1591

namespace CloudStorage2
{
  
  /// <summary>
  /// Keeps four text values, each in its own TextBuilder3 holder; values go in through SetTo and
  /// come out through AsString.
  /// </summary>
  internal sealed class TextRecord2 : System.ICloneable
  {
    
    
    /// <summary>
    /// The inline initializers give both constructors, the empty one included, four holders ready
    /// for Get and Set calls.
    /// </summary>
    private TextBuilder3 first = new TextBuilder3();
    
    private TextBuilder3 second = new TextBuilder3();
    
    private TextBuilder3 third = new TextBuilder3();
    
    private TextBuilder3 fourth = new TextBuilder3();

    public TextRecord2()
    {
    }
    
    /// <summary>
    /// Writes each argument into the matching holder; Clone builds its copy through this
    /// constructor.
    /// </summary>
    public TextRecord2(string firstValue, string secondValue, string thirdValue, string fourthValue)
    {
      first.SetTo(firstValue);
      second.SetTo(secondValue);
      third.SetTo(thirdValue);
      fourth.SetTo(fourthValue);
    }

    public string GetFirst()
    {
      return first.AsString();
    }

    public void SetFirst(string value)
    {
      first.SetTo(value);
    }

    public string GetSecond()
    {
      return second.AsString();
    }

    public void SetSecond(string value)
    {
      second.SetTo(value);
    }

    public string GetThird()
    {
      return third.AsString();
    }

    public void SetThird(string value)
    {
      third.SetTo(value);
    }

    public string GetFourth()
    {
      return fourth.AsString();
    }

    public void SetFourth(string value)
    {
      fourth.SetTo(value);
    }

    /// <summary>
    /// The clone gets four holders of its own with the same values, so a Set call on either object
    /// leaves the other as it was.
    /// </summary>
    public object Clone()
    {
      // Reads each value out as a string and passes it to the four-argument constructor, so the
      // copy is filled through SetTo like any new record.
      return new TextRecord2(GetFirst(), GetSecond(), GetThird(), GetFourth());
    }
  }
}
