using System;
internal static class CommonAssemblyInfo
{
    internal const String Company = "Brimeto Inc.";
    internal const String Product = "Brimeto Precision SDK";
    internal const String Copyright = "Copyright (c) 2016, Brimeto Inc.";
    internal const String Version = "3.7.0.0";
    internal const String FileVersion = "3.7.15.16899";
}
