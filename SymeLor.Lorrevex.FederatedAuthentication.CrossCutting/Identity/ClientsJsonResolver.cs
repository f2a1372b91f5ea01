/*
 * Contract resolver that attaches ClientsClaimJsonConverter to the Claim type, so a serializer
 * using it reads every Claim, including claims nested in lists or objects, through that converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Security.Claims;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting.Identity
{
    public class ClientsJsonResolver : DefaultContractResolver
    {
        protected override JsonContract CreateContract(Type objectType)
        {
            JsonContract contract = base.CreateContract(objectType);
            if (objectType == typeof(Claim))
            {

                contract.Converter = new ClientsClaimJsonConverter();
            }
            return contract;
        }
    }
}
