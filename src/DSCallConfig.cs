/*
 * Describes one call across the script bridge as a method name plus named parameter values.
 * Outgoing calls are built fluently with SetMethod and chained AddParam calls, then Run gives the
 * config to a view, which forwards it to its window controller; ToJson serializes only the
 * parameters. Incoming calls are parsed by FromUrl or FromJson, which map JSON values to int,
 * long, bool, float, string or token arrays so that DSBaseWindow can pass them to reflected
 * methods.
 */
using DSWebAppFramework.Common.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DSWebAppFramework.Common
{
    public class DSCallConfig
    {
        private Dictionary<string, object> methodParams;
        private string methodName;

        public Dictionary<string, object> MethodParams 
        { 
            get
            {
                return this.methodParams;
            }
        }

        public string MethodName
        { 
            get
            {
                return this.methodName;
            }
        }

        /// <summary>
        /// The name is fixed at construction: SetMethod is the public way to set it, and the
        /// parameterless constructor leaves it empty.
        /// </summary>
        private DSCallConfig(string name)
        {
            this.methodName = name;
            this.methodParams = new Dictionary<string, object>();
        }

        public DSCallConfig() : this(string.Empty)
        { 
        }
        
        public static DSCallConfig SetMethod(string methodName)
        { 
            return new DSCallConfig(methodName);
        }
        
        public DSCallConfig AddParam(string name, string value)
        { 
            return this.AddParamGeneric(name, value);
        }
        
        public DSCallConfig AddParam(string name, bool value)
        { 
            return this.AddParamGeneric(name, value);
        }
        
        public DSCallConfig AddParam(string name, int value)
        { 
            return this.AddParamGeneric(name, value);
        }
        
        public DSCallConfig AddParam(string name, long value)
        { 
            return this.AddParamGeneric(name, value);
        }

        public DSCallConfig AddParam(string name, double value)
        { 
            return this.AddParamGeneric(name, value);
        }

        public DSCallConfig AddParam(string name, float value)
        { 
            return this.AddParamGeneric(name, value);
        }

        /// <summary>
        /// Adds an array.
        /// </summary>
        /// <returns>The parameter.</returns>
        /// <param name="name">Name.</param>
        /// <param name="value">Value.</param>
        DSCallConfig AddParam(string name, object[] value)
        { 
            // Not public; FromJson uses it to store JSON arrays.
            return this.AddParamGeneric(name, value);
        }

        DSCallConfig AddParamGeneric(string name, object value)
        { 
            // Assigning through the indexer replaces any earlier value under the same name instead
            // of throwing.
            this.methodParams[name] = value;
            // Returning this is what lets the AddParam calls be chained.
            return this;
        }
        
        public void Run(DSView view)
        { 
            view.CallScriptMethod(this);
        }

        public string ToJson()
        {
            // Writes a JSON object of the parameters only; MethodName is left out and keys are
            // written as given, without escaping. For example, message "Hi" and width 300 give
            // {"message":"Hi","width":300}.
            StringBuilder json = new StringBuilder();
            bool first = true;
            json.Append("{");
            foreach (var item in this.methodParams)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    json.Append(",");
                }
                json.AppendFormat("\"{0}\":{1}", item.Key, this.FormattedValue(item.Value));
            }
            json.Append("}");
            return json.ToString();
        }

        public static DSCallConfig FromUrl(string url)
        {
            string json = System.Uri.UnescapeDataString(url.Split(new string[] { "?callconfig=" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries)[0]);
            return FromJson(json);
        }

        public static DSCallConfig FromJson(string jsonString)
        {
            // Starts with an empty name, and is returned unchanged when the JSON is null or has no
            // MethodName.
            DSCallConfig callConfig = new DSCallConfig();
            var dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonString);
            if (dict != null)
            {
                if (dict.ContainsKey("MethodName"))
                {
                    callConfig = new DSCallConfig(dict["MethodName"].ToString());
                }
                // Params are read only when a non-empty MethodName was found, and Params must be a
                // JSON object because it is cast to JObject.
                if (dict.ContainsKey("Params") && callConfig.MethodName != string.Empty)
                {
                    var methodParams = (JObject)dict["Params"];
                    foreach (var methodParam in methodParams)
                    {
                        var type = methodParam.Value.GetType();
                        if (type == typeof(JValue))
                        {
                            switch (methodParam.Value.Type)
                            {
                                // Integers that fit in Int32 become int and larger ones become
                                // long; for example, 3000000000 is stored as long.
                                case JTokenType.Integer:
                                    int intValue = Int32.MinValue;
                                    if (int.TryParse(methodParam.Value.ToString(), out intValue))
                                    {
                                        callConfig.AddParam(methodParam.Key, (int)methodParam.Value);
                                    }
                                    else
                                    {
                                        callConfig.AddParam(methodParam.Key, (long)methodParam.Value);
                                    }
                                    break;
                                case JTokenType.Boolean:
                                    callConfig.AddParam(methodParam.Key, (bool)methodParam.Value);
                                    break;
                                // Floating-point JSON values go through decimal to float, so they
                                // arrive as float, not double.
                                case JTokenType.Float:
                                    callConfig.AddParam(methodParam.Key, decimal.ToSingle((decimal)methodParam.Value));
                                    break;
                                // Strings and other scalar kinds are stored as their text.
                                default:
                                    callConfig.AddParam(methodParam.Key, methodParam.Value.ToString());
                                    break;
                            }
                        }
                        else if (type == typeof(JArray))
                        {
                            // Array elements stay Json.NET token objects; they are not converted
                            // to plain .NET values.
                            var list = methodParam.Value.Cast<object>();
                            callConfig.AddParam(methodParam.Key, list.ToArray());
                        }
                        else
                        {
                            // Nested objects are stored as their JSON text.
                            callConfig.AddParam(methodParam.Key, methodParam.Value.ToString());
                        }
                    }
                }
            }

            return callConfig;
        }

        private string FormattedValue(object value)
        {
            string res = string.Empty;
            // Strings are quoted and escaped, and bools become lowercase JSON literals.
            if (value is string)
            {
                res = string.Format("\"{0}\"", JavaScriptRoutines.JsonEscapeString(value.ToString()));
            }
            else if (value is bool)
            {
                res = (bool)value ? "true" : "false";
            }
            else if (value is float || value is double)
            {
                // A comma becomes a dot so that cultures with a decimal comma still produce JSON
                // numbers; for example, 1,5 becomes 1.5.
                res = JavaScriptRoutines.JsonEscapeString(value.ToString().Replace(",", "."));
            }
            else {
                // Integers and other values are written unquoted through ToString.
                res = JavaScriptRoutines.JsonEscapeString(value.ToString());
            }
            return res;
        }
    }
}
