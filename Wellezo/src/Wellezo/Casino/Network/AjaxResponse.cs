/*
 * Parsed reply of an Ajax call. Both constructors end in the same LitJson parse: the text
 * constructor parses the given JSON, while the dictionary constructor first writes its supported
 * values to JSON and then parses that. If "success" is true, the whole top-level object becomes
 * responseData and action, code and message stay unset. Otherwise only those three are read, and
 * responseData stays null.
 */
using System;
using System.Text;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Network
{
    using LitJson;

	public partial class AjaxResponse
	{
        string rawJson = null;
		string action_;

        #region Data

		CheckableDictionary data_ = null;
		int statusCode;
		string message_ = null;
		CheckableDictionary requestData_ = null;
		bool success_ = false;

		#endregion
		#region Data Accessors

		public string action
		{
			get{ return action_;}
			private set{ action_ = value;}
		}

		public CheckableDictionary requestData{
			get{ return requestData_;}
			private set{ requestData_ = value;}
		}

		public int code{ 
			get{ return statusCode;}
			private set{ statusCode = value;}
		}

		public string message {
			get{ return message_;}
			private set{ message_ = value;}
		}

		public CheckableDictionary responseData {
			get{ return data_;}
			private set{ data_ = value;}
		}

		public bool success{ 
			get{ return success_;}
			private set{ success_ = value;}
		}

		#endregion

		/// <summary>
		/// Leaves every field at its default: not successful, code 0 and no data.
		/// </summary>
		public AjaxResponse ()
		{
		}

		static void DebugLog(string message)
		{
			UnityEngine.Debug.Log(message);
		}

	    public AjaxResponse(string json)
	    {
	        rawJson = json;

	        // first do generic parsing with lit json and let checkable dictionary parse the values that conform to the standards
	        JsonData data = JsonMapper.ToObject(json);

	        success = JsonUtils.GetBool(data, "success");

	        // Fill in the object
	        if (success)
	        {
	            // responseData is built from the whole top-level object, not from a nested part.
	            responseData = JsonUtils.ToCheckable(data);

	            // Each successful parse writes the raw reply to the Unity console.
	            DebugLog("-------Response-------");
	            DebugLog(rawJson);
	        }
	        else
	        {
                // A failure reply is read for action, code and message at its top level.
                action = JsonUtils.GetString(data, "action");
                code = JsonUtils.GetInt(data, "code");
                message = JsonUtils.GetString(data, "message");
	        }
	    }

	    //This is the old null-filtering JSON->CheckableDictionary conversion, which we need to eventually pipe out
	    public AjaxResponse(CheckableDictionary data)
	    {
	        // Construct Json
	        JsonWriter writer = new JsonWriter();

	        writer.WriteObjectStart();
	        {
	            // Only non-null keys with non-null values of the listed types are written; any
	            // other type is logged and left out. Example: {"success": false, "code": -24,
	            // "message": "x"} plus a List<int> entry keeps only the first three properties.
	            foreach (object item in data.Keys)
	            {
	                if (item != null)
	                {
	                    string key = item.ToString();
	                    object value;

	                    if (data.TryGetValue(key, out value) && value != null)
	                    {
	                        if (value is string)
	                        {
	                            writer.WritePropertyName(key);
	                            writer.Write((string) value);
	                        }
	                        else if (value is int)
	                        {
	                            writer.WritePropertyName(key);
	                            // int is tested before uint and double before float, and a boxed
	                            // value matches only its exact type, so a long is logged and
	                            // dropped.
	                            writer.Write((int) value);
	                        }
	                        else if (value is uint)
	                        {
	                            writer.WritePropertyName(key);
	                            writer.Write((uint) value);
	                        }
	                        else if (value is bool)
	                        {
	                            writer.WritePropertyName(key);
	                            writer.Write((bool) value);
	                        }
	                        else if (value is double)
	                        {
	                            writer.WritePropertyName(key);
	                            writer.Write((double) value);
	                        }
                            else if (value is float)
                            {
                                writer.WritePropertyName(key);
                                writer.Write((float)value);
                            }
	                        else if (value is CheckableDictionary)
	                        {
	                            // Nested dictionaries and lists write themselves into the same
	                            // writer.
	                            writer.WritePropertyName(key);
	                            ((CheckableDictionary) value).ToJson(writer);
	                        }
	                        else if (value is CheckableList)
	                        {
	                            writer.WritePropertyName(key);
	                            ((CheckableList) value).ToJson(writer);
	                        }
                            else if (value is Enum)
                            {
                                // An enum is written as its int value; unboxing it this way needs
                                // the enum's underlying type to be int.
                                writer.WritePropertyName(key);
                                // Convert to int 
                                writer.Write((int)value);
                            }
                            else
	                        {
	                            string message = string.Format("{0} in data. Value type: {1}. Note that unsupported data is not written to Json coverted string.", key, value.GetType());

	                            UnityEngine.Debug.Log(message);
	                        }
	                    }
	                }
	            }
	        }
	        writer.WriteObjectEnd();

	        // The JSON text becomes rawJson, so both constructors keep the text that was parsed.
	        rawJson = writer.ToString();

	        JsonData json = JsonMapper.ToObject(rawJson);

	        // From here on, the steps match the text constructor's, without its console logging.
	        success = JsonUtils.GetBool(json, "success");

	        if (success)
	        {
	            responseData = JsonUtils.ToCheckable(json);
	        }
	        else
	        {
	            action = JsonUtils.GetString(json, "action");
	            code = JsonUtils.GetInt(json, "code");
	            this.message = JsonUtils.GetString(json, "message");
	        }
	    }
	}
}
