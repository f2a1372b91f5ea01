/*
 * Json.NET converter that builds a System.Security.Claims.Claim from a JSON object by reading its
 * Type and Value properties, matched case-sensitively, and passing them to the Claim constructor.
 * Other properties are ignored, and writing throws NotSupportedException.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Security.Claims;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting.Identity
{
  public class ClientsClaimJsonConverter : JsonConverter
  {
    public override bool CanConvert(Type objectType)
    {
      return objectType == typeof(Claim);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
      var item = JObject.Load(reader);
      var type = (string)item["Type"];
      var value = (string)item["Value"];
      return new Claim(type, value);
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
      throw new NotSupportedException();
    }
  }
}
