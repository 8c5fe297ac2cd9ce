using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalbeZa.WebView2Services
{
    /// <summary>
    /// The engine between a web page and the plug-in's command sets. A page call names a command
    /// set (its CommandsNamespace), a method and a JSON array of arguments; the reply is JSON
    /// {"result":..., "error":...}.
    /// </summary>
    public sealed class CommandDispatcher
    {
        private readonly Dictionary<string, KeyValuePair<Func<string, object[], string>, Action<Action>>> handlers = new Dictionary<string, KeyValuePair<Func<string, object[], string>, Action<Action>>>();

        /// <summary>
        /// The handler gets the method name and the arguments and returns the JSON reply; the
        /// dispatcher runs it on the thread it needs.
        /// </summary>
        public void Register(string name, Func<string, object[], string> handler, Action<Action> dispatcher)
        {
            handlers[name] = new KeyValuePair<Func<string, object[], string>, Action<Action>>(handler, dispatcher);
        }

        public void RegisterCommands<ServiceCommandsType>(ServiceCommandsType commands, Action<Action> dispatcher) where ServiceCommandsType : CommandRegistryBase
        {
            Register(commands.CommandsNamespace, (method, arguments) => Invoke(commands, method, arguments), dispatcher);
        }

        public string Call(string commandSet, string method, string jsonArguments)
        {
            if (commandSet == null || !handlers.TryGetValue(commandSet, out var entry))
            {
                return Reply(null, "Unknown command set: " + commandSet);
            }
            object[] arguments;
            try
            {
                arguments = JArray.Parse(string.IsNullOrEmpty(jsonArguments) ? "[]" : jsonArguments).Cast<object>().ToArray();
            }
            catch (JsonException e)
            {
                return Reply(null, "Bad arguments: " + e.Message);
            }
            string reply = null;
            entry.Value(() => reply = entry.Key(method, arguments));
            return reply;
        }

        private static string Invoke(CommandRegistryBase commands, string name, object[] arguments)
        {
            MethodInfo method = commands.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == name && m.DeclaringType != typeof(object) && !m.IsSpecialName);
            if (method == null)
            {
                return Reply(null, "Unknown method: " + commands.CommandsNamespace + "." + name);
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            try
            {
                if (arguments.Length > parameters.Length)
                {
                    throw new ArgumentException("too many arguments");
                }
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (i < arguments.Length)
                    {
                        values[i] = JToken.FromObject(arguments[i] ?? JValue.CreateNull(), Json).ToObject(parameters[i].ParameterType, Json);
                    }
                    else if (parameters[i].IsOptional)
                    {
                        values[i] = parameters[i].DefaultValue;
                    }
                    else
                    {
                        throw new ArgumentException("missing argument " + parameters[i].Name);
                    }
                }
            }
            catch (Exception e)
            {
                return Reply(null, "Bad arguments for " + name + ": " + e.Message);
            }
            try
            {
                return Reply(method.Invoke(commands, values), null);
            }
            catch (TargetInvocationException e)
            {
                return Reply(null, e.InnerException.Message);
            }
        }

        /// <summary>
        /// The plug-in's own converters (JsonSettings) read and write the page's values.
        /// </summary>
        private static readonly JsonSerializer Json = JsonSerializer.Create(new JsonSerializerSettings { Converters = JsonSettings.GetConverters(), ContractResolver = new PageValueResolver() });

        /// <summary>
        /// The page sends back objects the plug-in sent it. A type built only from server-side data
        /// (no parameterless constructor, such as a level mapping made from its level) is filled
        /// from the page's values without running that constructor.
        /// </summary>
        private sealed class PageValueResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override Newtonsoft.Json.Serialization.JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface && !objectType.IsValueType)
                {
                    contract.DefaultCreator = () => System.Runtime.Serialization.FormatterServices.GetUninitializedObject(objectType);
                    contract.DefaultCreatorNonPublic = false;
                }
                return contract;
            }
        }

        private static string Reply(object result, string error)
        {
            return JsonConvert.SerializeObject(new JObject
            {
                ["result"] = result == null ? JValue.CreateNull() : JToken.FromObject(result, Json),
                ["error"] = error
            });
        }
    }
}
