using System;
using System.ComponentModel;

namespace Soltera.Utilities
{
    /// <summary>
    /// This class have a limited number of helpers to use on general object conversions.
    /// </summary>
    public static class ObjectHelper
    {
        #region CheckNull

        /// <summary>
        /// Checks a object for nullable.
        /// </summary>
        /// <param name="parm">parameter</param>
        public static void CheckNull(object parm)
        {
            // A null name leaves ParamName unset in the thrown exception.
            CheckNull(parm, null);
        }

        /// <summary>
        /// Checks a object for nullable.
        /// </summary>
        /// <param name="parm">parameter</param>
        /// <param name="parmName">name of the parameter</param>
        public static void CheckNull(object parm, string parmName)
        {
            if (parm == null)
            {
                throw new ArgumentNullException(parmName);
            }
        }

        /// <summary>
        /// Checks a object for nullable.
        /// </summary>
        /// <param name="parm">parameter</param>
        /// <param name="parmName">name of the parameter</param>
        /// <param name="errorMessage">message to be appended in the exception</param>
        public static void CheckNull(object parm, string parmName, string errorMessage)
        {
            if (parm == null)
            {
                throw new ArgumentNullException(parmName, errorMessage);
            }
        }
        #endregion CheckNull

        #region Convert from string

        /// <summary>
        /// Converts a string to the specified object type or returns the default value for the type.
        /// </summary>
        /// <typeparam name="T">Return type of the method</typeparam>
        /// <param name="value">string to convert from</param>
        /// <returns>converted object or default value</returns>
        public static T ConvertFromString<T>(string value)
        {
            // A failed conversion yields default(T), so a value type gets zero or false and a
            // reference type gets null.
            return (T) ConvertFromString(typeof(T), value, default(T));
        }

        /// <summary>
        /// Converts a string to the specified object type or returns the supplied default value.
        /// </summary>
        /// <typeparam name="T">Return type of the method</typeparam>
        /// <param name="value">string to convert from</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>converted object or default value</returns>
        public static T ConvertFromString<T>(string value, T defaultValue)
        {
            return (T) ConvertFromString(typeof(T), value, defaultValue);
        }

        /// <summary>
        /// Converts a string to the specified object type or returns the supplied default value.
        /// </summary>
        /// <param name="type">The type to return the value as</param>
        /// <param name="value">string to convert from</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>converted object or default value</returns>
        public static object ConvertFromString(Type type, string value, object defaultValue)
        {
            object returnValue;
            // Any failure, including an exception inside the converter, is replaced by the
            // supplied default, so callers never see a parse error from this path.
            if (TryConvertFromString(type, value, out returnValue) == false)
                returnValue = defaultValue;
            return returnValue;
        }

        /// <summary>
        /// Converts a string to the specified object type or returns the default value for the type.
        /// </summary>
        /// <typeparam name="T">Type to convert to</typeparam>
        /// <param name="value">string to convert from</param>
        /// <param name="returnValue">A object of the specified type created from the string. 
        /// To find out wether a object of the specific type was converted or not please 
        /// use the return value of this method.
        /// </param>
        /// <returns>True if a object was created else false.</returns>
        public static bool TryConvertFromString<T>(string value, out T returnValue)
        {
            object rV;
            // The cast cannot fail here because a successful conversion always produces an
            // instance of T or null for a reference type.
            if (TryConvertFromString(typeof (T), value, out rV))
            {
                returnValue = (T) rV;
                return true;
            }

            returnValue = default(T);
            return false;
        }

        /// <summary>
        /// Converts a string to the specified object type or returns the default value for the type.
        /// </summary>
        /// <param name="type">Type to convert to</param>
        /// <param name="value">string to convert from</param>
        /// <param name="returnValue">A object of the specified type created from the string. 
        /// To find out wether a object of the specific type was converted or not please 
        /// use the return value of this method.
        /// </param>
        /// <returns>True if a object was created else false.</returns>
        public static bool TryConvertFromString(Type type, string value, out object returnValue)
        {
            // Only a null type throws; a bad value never does, it just returns false.
            CheckNull(type, "type");

            bool returnValueSet = true;
            object returnV = null;

            try
            {
                // Null converts to null for reference and nullable types, but a plain value type
                // cannot hold null, so the conversion fails.
                if (value == null)
                {
                    if (type.IsValueType == true)
                        returnValueSet = false;
                }
                else if (type.IsAssignableFrom(value.GetType()) == true)
                {
                    returnV = value;
                }
                else
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(type);

                    // The enum branch is reached only when the type's converter refuses strings,
                    // so the converter normally handles enums first.
                    if (converter.CanConvertFrom(typeof (string)) == true)
                    {
                        returnV = converter.ConvertFromString(value);
                    }
                    else
                    {
                        // A type with no string converter that is not an enum can't be
                        // converted, so the conversion fails.
                        if (type.IsEnum)
                        {
                            returnV = Enum.Parse(type, value);
                        }
                        else
                        {
                            returnValueSet = false;
                        }
                    }
                }
            }
            catch
            {
                returnValueSet = false;
            }

            // The out value is forced to null on failure so callers cannot read a partly converted
            // value.
            returnValue = (returnValueSet ? returnV : null);

            return returnValueSet;
        }
        #endregion Convert from string

        #region Nullable

        /// <summary>
        /// Checks a <see cref="Nullable{T}"/> for nullable.
        /// </summary>
        /// <param name="parm">parameter</param>
        /// <typeparam name="T">object inside the nullable parameter</typeparam>
        public static void CheckNullable<T>(T? parm) where T : struct
        {
            CheckNullable(parm, null);
        }


        /// <summary>
        /// Checks a <see cref="Nullable{T}"/> for nullable.
        /// </summary>
        /// <typeparam name="T">object inside the nullable parameter</typeparam>
        /// <param name="parm">parameter</param>
        /// <param name="parmName">name of the parameter</param>
        public static void CheckNullable<T>(T? parm, string parmName) where T : struct
        {
            // Throws ArgumentNullException even though the argument is a struct wrapper, to keep
            // one exception type for missing values.
            if (parm.HasValue == false)
            {
                throw new ArgumentNullException(parmName);
            }
        }

        #endregion Nullable

        #region Events

        /// <summary>
        /// Method to use to remove eventsubscries for a specific <see cref="EventHandler"/>.
        /// </summary>
        /// <typeparam name="T"><see cref="EventArgs"/> for the event handler</typeparam>
        /// <param name="eventHandler">target for the event</param>
        public static void RemoveEventSubscribers<T>(ref EventHandler<T> eventHandler) where T : EventArgs
        {
            // A null handler means there are no subscribers, so there is nothing to remove.
            if (eventHandler != null)
            {
                Delegate[] invocationList = eventHandler.GetInvocationList();
                EventHandler<T>[] eventDelegates = new EventHandler<T>[invocationList.Length];

                // The list is copied into a typed array first so each entry can be passed to the
                // typed "-=" operator.
                Array.Copy(invocationList, eventDelegates, eventDelegates.Length);

                if (eventDelegates.Length > 0)
                {
                    foreach (EventHandler<T> handler in eventDelegates)
                    {
                        eventHandler -= handler;
                    }
                }
            }
        }
        #endregion Events

        #region Convert from object

        /// <summary>
        /// Tries to convert a object to the specified <see cref="targetType" />, or returns the default value for the type.
        /// </summary>
        /// <typeparam name="T">Type to convert to</typeparam>
        /// <param name="value">object to convert from</param>
        /// <returns>converted object or default value of T</returns>
        public static T ConvertTo<T>(object value)
        {
            // Unlike ConvertFromString, this overload throws NotSupportedException on failure
            // instead of returning a default.
            return (T)ConvertTo(typeof(T), value);
        }

        /// <summary>
        /// Tries to convert a object to the specified type.
        /// </summary>
        /// <typeparam name="T">Type to convert to</typeparam>
        /// <param name="value">object to convert from</param>
        /// <param name="returnValue">A object of the specified type.
        /// 
        /// To find out wether object of the specific type was converted or not please use
        /// the return value.</param>
        /// <returns>True if the object was converted</returns>
        public static bool TryConvertTo<T>(object value, out T returnValue)
        {
            object rV;
            if (TryConvertTo(typeof(T), value, out rV))
            {
                returnValue = (T)rV;
                return true;
            }
            else
            {
                returnValue = default(T);
                return false;
            }
        }

        /// <summary>
        /// Converts a object to the specified <see cref="targetType" /> or returns the supplied default value.
        /// </summary>
        /// <typeparam name="T">Type to convert to</typeparam>
        /// <param name="value">object to convert from</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>converted object or default value</returns>
        public static T ConvertTo<T>(object value, T defaultValue)
        {
            return (T)ConvertTo(typeof(T), value, defaultValue);
        }

        /// <summary>
        /// Converts a object to the specified <see cref="targetType" /> or returns the supplied default value.
        /// </summary>
        /// <param name="targetType">type to convert the object to</param>
        /// <param name="value">object to convert from</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>converted object or default value</returns>
        public static object ConvertTo(Type targetType, object value, object defaultValue)
        {
            object rV;
            if (TryConvertTo(targetType, value, out rV) == false)
                rV = defaultValue;
            return rV;
        }

        /// <summary>
        /// Converts a object to the specified type.
        /// </summary>
        /// <param name="targetType">type to convert the object to</param>
        /// <param name="value">object to convert from</param>
        /// <exception cref="NotSupportedException">an exception is thrown if conversion is
        /// not supported</exception>
        /// <returns>A object of the specified type or an exception if the conversion is not supported</returns>
        public static object ConvertTo(Type targetType, object value)
        {
            CheckNull(targetType, "targetType");

            object result = null;

            try
            {
                // Null passes through as null for reference and nullable targets; only plain value
                // types reject it.
                if (value == null)
                {
                    if (targetType.IsValueType == true)
                    {
                        throw new NotSupportedException(
                            String.Format("Cannot convert from null to {0}", targetType.FullName));
                    }
                }
                else if (targetType.IsAssignableFrom(value.GetType()) == true)
                {
                    result = value;
                }
                else
                {
                    // The source type's converter is tried first, then the target type's, then
                    // Nullable unwrapping, then IConvertible.
                    TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());

                    if (converter.CanConvertTo(targetType) == true)
                    {
                        result = converter.ConvertTo(null, null, value, targetType);
                    }
                    else
                    {
                        converter = TypeDescriptor.GetConverter(targetType);
                        if (converter.CanConvertFrom(value.GetType()) == true)
                        {
                            result = converter.ConvertFrom(value);
                        }
                        else
                        {
                            // Try using standard conversion
                            if (Nullable.GetUnderlyingType(targetType) != null)
                            {
                                result = ConvertTo(Nullable.GetUnderlyingType(targetType), value);
                            }
                            else if (value is IConvertible)
                            {
                                result = Convert.ChangeType(value, targetType);
                            }
                            else
                            {
                                throw new NotSupportedException();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new NotSupportedException(
                    String.Format(
                        "Cannot convert from {0} to {1}",
                        (value == null ? "null" : value.GetType().FullName),
                        targetType.FullName), ex);
            }

            return result;
        }

        /// <summary>
        /// Converts a object to the specified type.
        /// </summary>
        /// <param name="targetType">type to convert the object to.</param>
        /// <param name="value">object to convert from.</param>
        /// <param name="returnValue">A object of the specified type.
        /// 
        /// To find out wether object of the specific type was converted or not please use
        /// the return value.</param>
        /// <returns>True if the object was converted</returns>
        public static bool TryConvertTo(Type targetType, object value, out object returnValue)
        {
            CheckNull(targetType, "targetType");

            bool returnValueSet = true;
            object returnV = null;

            try
            {
                // Mirrors ConvertTo(Type, object) step for step but reports failure through the
                // return value instead of throwing.
                if (value == null)
                {
                    if (targetType.IsValueType == true)
                        returnValueSet = false;
                }
                else if (targetType.IsAssignableFrom(value.GetType()) == true)
                {
                    returnV = value;
                }
                else
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());

                    if (converter.CanConvertTo(targetType) == true)
                    {
                        returnV = converter.ConvertTo(null, null, value, targetType);
                    }
                    else
                    {
                        converter = TypeDescriptor.GetConverter(targetType);
                        if (converter.CanConvertFrom(value.GetType()) == true)
                        {
                            returnV = converter.ConvertFrom(value);
                        }
                        else
                        {
                            if (Nullable.GetUnderlyingType(targetType) != null)
                            {
                                // The nested call reports its own success, so a failed inner
                                // conversion propagates as false rather than a null success.
                                returnValueSet = TryConvertTo(Nullable.GetUnderlyingType(targetType), value, out returnV);
                            }
                            else
                            {
                                if (value is IConvertible)
                                {
                                    returnV = Convert.ChangeType(value, targetType);
                                }
                                else
                                {
                                    returnValueSet = false;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                returnValueSet = false;
            }

            returnValue = (returnValueSet ? returnV : null);

            return returnValueSet;
        }

        #endregion Convert from object
    }
}
