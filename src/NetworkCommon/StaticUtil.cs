using System;
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Nettention.Proud;

namespace NetworkCommon
{
    public static class StaticUtil
    {
        static readonly JsonSerializerOptions s_json = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() },
        };

        /// <summary>
        /// Reads a table's time span, written as [d.]hh:mm:ss (e.g. "00:30:00", "1.00:00:00").
        /// </summary>
        public static TimeSpan StringToTimeSpan(string value)
        {
            return TimeSpan.ParseExact(value.Trim(), "c", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True for a store row bought with real money through the app store (it has a Google price).
        /// </summary>
        public static bool IsIAP(int storeId)
        {
            TableHeader.TableHeader_Store_New3 row = TableManager.GetData<TableHeader.TableHeader_Store_New3>(TableManager.TableType.Store_New3, storeId);
            return row != null && row.IAPforGoogle > 0;
        }

        /// <summary>
        /// Writes a packet (or a request's arguments) into a message of the given id, as JSON.
        /// </summary>
        public static Message Pack(RmiID id, object packet)
        {
            Message message = new Message();
            message.id = id;
            message.data = packet == null ? new byte[0] : Encoding.UTF8.GetBytes(JsonSerializer.Serialize(packet, packet.GetType(), s_json));
            return message;
        }

        public static object Unpack(Message message, Type type)
        {
            if (message.data.Length == 0)
                return Activator.CreateInstance(type);
            return JsonSerializer.Deserialize(message.data, type, s_json);
        }

        public static T Unpack<T>(Message message)
        {
            return (T)Unpack(message, typeof(T));
        }
    }
}
