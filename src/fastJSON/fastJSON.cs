/*
 * Serializer delegate shapes and a per-member record pairing two names with a reflection getter.
 */
namespace fastJSON
{
	public delegate string Serialize(object data);
	public delegate object Deserialize(string data);
	struct Getters
	{
		public string Name;
		public string lcName;
		public Reflection.GenericGetter Getter;
	}
}
