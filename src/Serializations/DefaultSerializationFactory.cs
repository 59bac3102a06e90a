/*
 * Finds, builds and caches serializers and deserializers for contract types, and falls back to a
 * shared generic serializer when no specific one exists. Explicit registrations through the
 * internal interface and lazily found instances share the same two dictionaries, keyed by contract
 * type. On a cache miss, every loaded assembly is scanned for a concrete class with a two-argument
 * generic interface whose second argument is the contract type. The match is built by reflection
 * from the factory's encoding, padding character, date format and a logger made for that type,
 * then cached. Assemblies whose types cannot be loaded are logged and skipped.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using Garretor.Comms.Serializations.Generic;
using Garretor.Logging;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations;

public class DefaultSerializationFactory<TEle> : ISerializationFactory<TEle>, ISerializationFactoryInternal<TEle>
{
    /// <summary>
    /// Keyed by contract type and filled by explicit registration or on first successful lookup;
    /// nothing in this class removes entries.
    /// </summary>
    readonly ConcurrentDictionary<Type, ISerializer<TEle>> _serializers = [];
    readonly ConcurrentDictionary<Type, IDeserializer<TEle>> _deserializers = [];
    readonly IGenericSerializer _genericSerializer;
    /// <summary>
    /// Encoding, padding character and date format are passed unchanged to every serializer and
    /// deserializer this factory constructs.
    /// </summary>
    readonly Encoding _encoding;
    readonly char _paddingChar;
    readonly string _dateTimeFormat;
    readonly ILogger _logger;

    public DefaultSerializationFactory(IGenericSerializer genericSerializer, Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<DefaultSerializationFactory<TEle>> logger)
    {
        Check.NotNull(genericSerializer, nameof(genericSerializer));
        Check.NotNull(encoding, nameof(encoding));
        Check.NotNullOrWhiteSpace(dateTimeFormat, nameof(dateTimeFormat));
        Check.NotNull(logger, nameof(logger));
        _genericSerializer = genericSerializer;
        _encoding = encoding;
        _paddingChar = paddingChar;
        _dateTimeFormat = dateTimeFormat;
        _logger = logger;
    }

    void ISerializationFactoryInternal<TEle>.AddSerializer<TContract>(ISerializer<TEle> serializer)
    {
        // TryAdd keeps the first registration for a contract type; a later one for the same type
        // is silently ignored.
        _serializers.TryAdd(typeof(TContract), serializer);
    }

    void ISerializationFactoryInternal<TEle>.AddDeserializer<TContract>(IDeserializer<TEle> deserializer)
    {
        // As with serializers, the first registration for each contract type wins.
        _deserializers.TryAdd(typeof(TContract), deserializer);
    }

    /// <summary>
    /// Used only by HasSerializer, and it matches any type assignable to the closed two-argument
    /// interface, without the concrete-class filter used by the Type overload.
    /// </summary>
    Type? GetSerializerType<TContract>()
    {
        return AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a =>
            {
                try
                {
                    // Assembly.GetTypes can throw when some of its types fail to load; that
                    // assembly is then logged and adds no candidates.
                    return a.GetTypes();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, nameof(GetSerializerType));
                    return [];
                }
            })
            .FirstOrDefault(t => t.IsAssignableTo<ISerializer<TEle, TContract>>());
    }

    Type? GetSerializerType(Type contractType)
    {
        return AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a =>
            {
                try
                {
                    return a.GetTypes();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, nameof(GetSerializerType));
                    return [];
                }
            })
            .Where(t => t.IsAssignableTo<ISerializer<TEle>>() && t is { IsClass: true, IsAbstract: false })
            .Where(t => t.GetInterfaces()
                .Any(i => i is { IsGenericType: true, GenericTypeArguments.Length: 2 }
                    && i.GenericTypeArguments[1] == contractType))
            .FirstOrDefault();
    }

    bool TryGetSerializer(Type contractType, out ISerializer<TEle>? serializer)
    {
        if (_serializers.TryGetValue(contractType, out serializer))
        {
            return true;
        }

        // On a cache miss with no matching type, false is returned and nothing is cached, so the
        // next call scans all assemblies again.
        var serializerType = GetSerializerType(contractType);
        if (serializerType == null)
        {
            serializer = null;
            return false;
        }

        serializer = _serializers.GetOrAdd(contractType, () =>
        {
            // Finds the generic CreateLogger method on the logger factory's runtime type and
            // closes it over the serializer type, producing a logger for that type.
            var createMethods = LoggerFactory.Instance.GetType().GetMethods();
            var createMethod = createMethods.FirstOrDefault(m => m.Name == nameof(LoggerFactory.CreateLogger) && m.IsGenericMethod);
            createMethod = createMethod.MakeGenericMethod([serializerType]);
            var logger = createMethod.Invoke(LoggerFactory.Instance, null);

            // Activator needs a constructor accepting encoding, padding character, date format and
            // logger in exactly this order, the same order SerializerBase takes.
            return Activator.CreateInstance(serializerType, [_encoding, _paddingChar, _dateTimeFormat, logger]) as ISerializer<TEle>;
        });

        return true;
    }

    bool TryGetSerializer<TContract>(out ISerializer<TEle, TContract>? serializer)
    {
        var status = TryGetSerializer(typeof(TContract), out var innerSerializer);
        serializer = innerSerializer as ISerializer<TEle, TContract>;

        return status;
    }


    public ISerializer<TEle> GetSerializer(Type contractType)
    {
        TryGetSerializer(contractType, out var serializer);

        // With no specific serializer, the shared generic serializer handles the contract.
        return serializer ?? (_genericSerializer as ISerializer<TEle>)!;
    }

    public bool HasSerializer<TContract>()
    {
        var type = GetSerializerType<TContract>();

        return type != null;
    }


    Type? GetDeserializerType(Type contractType)
    {

        return AppDomain.CurrentDomain.GetAssemblies()
           .SelectMany(a =>
           {
               try
               {
                   return a.GetTypes();
               }
               catch (Exception ex)
               {
                   _logger.LogError(ex, nameof(GetDeserializerType));
                   return [];
               }
           })
           .Where(t => t.IsAssignableTo<IDeserializer<TEle>>() && t is { IsClass: true, IsAbstract: false })
           .Where(t => t.GetInterfaces()
               .Any(i => i is { IsGenericType: true, GenericTypeArguments.Length: 2 }
                   && i.GenericTypeArguments[1] == contractType))
           .FirstOrDefault();
    }

    bool TryGetDeserializer(Type contractType, out IDeserializer<TEle>? deserializer)
    {
        if (_deserializers.TryGetValue(contractType, out deserializer))
        {
            return true;
        }

        // Follows the same path as TryGetSerializer: scan on a miss, construct by reflection,
        // cache on success.
        var deserializerType = GetDeserializerType(contractType);
        if (deserializerType == null)
        {
            deserializer = null;
            return false;
        }

        deserializer = _deserializers.GetOrAdd(contractType, () =>
        {
            var createMethods = LoggerFactory.Instance.GetType().GetMethods();
            var createMethod = createMethods.FirstOrDefault(m => m.Name == nameof(LoggerFactory.CreateLogger) && m.IsGenericMethod);
            createMethod = createMethod.MakeGenericMethod([deserializerType]);
            var logger = createMethod.Invoke(LoggerFactory.Instance, null);

            return Activator.CreateInstance(deserializerType, [_encoding, _paddingChar, _dateTimeFormat, logger]) as IDeserializer<TEle>;
        });

        return true;
    }


    public (IDeserializer<TEle>, int) GetDeserializer(Type contractType)
    {
        var status = TryGetDeserializer(contractType, out var deserializer);
        if (status)
        {
            // A specific deserializer is expected to implement ISpecialDeserializer, and its
            // Length is returned as the contract length.
            return (deserializer!, ((ISpecialDeserializer)deserializer!).Length);
        }

        // As a fallback, the generic serializer acts as the deserializer and works out the length
        // from the contract type itself.
        return ((IDeserializer<TEle>)_genericSerializer, _genericSerializer.GetContractLength(contractType));
    }

    public bool HasDeserializer<TContract>()
    {
        // Runs the same scan as TryGetDeserializer but never constructs or caches an instance, so
        // each call rescans every assembly.
        var type = GetDeserializerType(typeof(TContract));

        return type != null;
    }
}
