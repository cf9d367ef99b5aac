// Does Unity's part and no more: creates the component as its scene loads, sends it Awake
// by name (as Unity's messaging does), then prints the flag the check set.
using System;
using System.Reflection;

var component = new CheckInternetAvailibility();
typeof(CheckInternetAvailibility).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);
Console.WriteLine(CheckInternetAvailibility.isTherInternet);
