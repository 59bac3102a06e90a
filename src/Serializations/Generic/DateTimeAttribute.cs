using System;
using System.Globalization;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// A DateTime as text in the contract's <see cref="ContractInfoAttribute.DateTimeFormat"/> where it
/// sets one, else the serializer's <see cref="IGenericSerializer.DateTimeFormat"/>, stored as
/// <see cref="StringAttribute"/> stores text.
/// </summary>
public class DateTimeAttribute(int eleCount) : StringAttribute(eleCount)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => base.Serializer(genericSerializer, ((DateTime)itemValue).ToString(DateTimeFormat(genericSerializer, contractType), CultureInfo.InvariantCulture), tagStream, contractType, propertyName);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => DateTime.ParseExact((string)base.Read(genericSerializer, srcStream, contractType), DateTimeFormat(genericSerializer, contractType), CultureInfo.InvariantCulture);
}
