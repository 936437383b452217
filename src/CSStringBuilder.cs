/*
 * Keeps one shared StringBuilder behind a static instance, so log text can be built with repeated
 * static Append calls and read back with ToString. Each Append adds to whatever text is already
 * there, so callers must call Clear between messages.
 */
using System.Text;

/// <summary>
/// 目前 用于日志的完美输出而保留的文本
/// </summary>
public class CSStringBuilder
{
	private static CSStringBuilder mSB = new CSStringBuilder();
	/// <summary>
	/// Assigning a new instance switches every static method over to that instance's builder.
	/// </summary>
	public static CSStringBuilder SB{get{return mSB;}set{mSB = value;}}

	public static StringBuilder Append(string str)
	{
		var sb = mSB.strBuilder;
		sb.Append(str);
		return sb;
	}

	public static StringBuilder Append(string str0,string str1)
	{
		var sb = mSB.strBuilder;
		sb.Append(str0);
		sb.Append(str1);
		return sb;
	}

	public static StringBuilder Append(string str0,string str1,string str2)
	{
		var sb = mSB.strBuilder;
		sb.Append(str0);
		sb.Append(str1);
		sb.Append(str2);
		return sb;
	}

	public static StringBuilder Append(string str0,string str1,string str2,string str3)
	{
		var sb = mSB.strBuilder;
		sb.Append(str0);
		sb.Append(str1);
		sb.Append(str2);
		sb.Append(str3);
		return sb;
	}

	public static StringBuilder Append(string str0,string str1,string str2,string str3,string str4)
	{
		var sb = mSB.strBuilder;
		sb.Append(str0);
		sb.Append(str1);
		sb.Append(str2);
		sb.Append(str3);
		sb.Append(str4);
		return sb;
	}

	public static StringBuilder Append(string str0,string str1,string str2,string str3,string str4,string str5)
	{
		var sb = mSB.strBuilder;
		sb.Append(str0);
		sb.Append(str1);
		sb.Append(str2);
		sb.Append(str3);
		sb.Append(str4);
		sb.Append(str5);
		return sb;
	}


	/// <summary>
	/// A null array appends nothing. Each element goes through StringBuilder.Append(object), which
	/// adds nothing for a null element.
	/// </summary>
	public static StringBuilder Append(params object[] strs)
	{
		if(strs != null)
		{
			for(int i=0;i<strs.Length;i++)
			{
				mSB.strBuilder.Append(strs[i]);
			}
		}
		return mSB.strBuilder;
	}

	public static void Clear()
	{
		// Setting Length to zero empties the text but keeps the capacity already allocated.
		mSB.strBuilder.Length = 0;
	}

	public static string ToString()
	{
		return mSB.strBuilder.ToString();
	}

	/// <summary>
	/// Starts with room for 1000 characters and grows past that as needed.
	/// </summary>
	public StringBuilder strBuilder = new StringBuilder(1000);
}
