using System;
using System.Collections.Generic;

internal interface IValueConverter<T> {
    string Serialize(T value);
    T Deserialize(object value);
}
