// Stand-in for Save Game Free's SaveGame: one JSON file per identifier in Application.persistentDataPath, written with Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldsResolver()
        };

        public static void Save<T>(string identifier, T obj)
        {
            // The library's configurable serializer, encoding and save path are not consulted
            // here: every object goes as plain JSON to persistentDataPath combined with the
            // identifier.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(GetPath(identifier), JsonConvert.SerializeObject(obj, typeof(T), settings));
        }

        public static T Load<T>(string identifier)
        {
            if (!Exists(identifier))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(GetPath(identifier)), settings);
        }

        public static bool Exists(string identifier)
        {
            return File.Exists(GetPath(identifier));
        }

        static string GetPath(string identifier)
        {
            return Path.Combine(Application.persistentDataPath, identifier);
        }

        // Saves fields as Unity does, private ones too, and never properties; a class without a
        // parameterless constructor is loaded without running any constructor.
        class UnityFieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> fields = new List<MemberInfo>();
                for (Type type = objectType; type != null && type != typeof(object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly && !field.IsDefined(typeof(CompilerGeneratedAttribute)))
                        {
                            fields.Add(field);
                        }
                    }
                }
                return fields;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
                {
                    contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                    contract.DefaultCreatorNonPublic = false;
                }
                return contract;
            }
        }
    }
}
