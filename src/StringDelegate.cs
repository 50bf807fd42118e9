/*
 * Delegate type for callbacks that receive a single string argument.
 */
using System;
public delegate void StringDelegate(String strName);
