// Stand-in for MiniJSON (not served): Json.Serialize hands on to Newtonsoft.Json.
namespace MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj) => Newtonsoft.Json.JsonConvert.SerializeObject(obj);
	}
}
