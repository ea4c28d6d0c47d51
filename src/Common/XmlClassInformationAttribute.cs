namespace Common
{
	using System;

	/// <summary>
	/// Marks a class with its xml name, its type and the type of its container items.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class XmlClassInformationAttribute : Attribute
	{
		public XmlClassInformationAttribute(string xmlName, Type type, Type childType)
		{
		}
	}
}
