/*
 * Renders a list as text such as List<System.Int32> = {1,2,3}, using one static builder that each
 * call empties first.
 */
using System.Text;
using System.Collections.Generic;

public static class DDListExtension
{
	static StringBuilder sb = new StringBuilder(); 

	public static string ddexToString<T>(this List<T> list)
	{
		sb.Remove(0, sb.Length);

		
		sb.Append("List<" ).Append (typeof(T)).Append("> = {");
		foreach (var item in list)
		{
			sb.Append(item).Append(",");
		}
		
		// An empty list ends with '{', so nothing is trimmed.
		if(sb[sb.Length-1]==',')
		{
			sb.Remove(sb.Length-1, 1);
		}
		
		sb.Append("}");
		
		return sb.ToString();
	}
    
}
