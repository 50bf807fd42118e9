/*
 * Delegate type for callbacks that take a string plus an untyped object payload.
 */
using System;
public delegate void StringObjDelegate(String strName,object newData);
