// Does the SIMPL program's part: loads one instance of each module (Camera, Decoder, Encoder), sets
// their parameters, drives their inputs from typed lines "<Instance> <SIGNAL> <value>" and prints
// their output changes as "<Instance>.<OUTPUT> = <value>".
// Usage: Example [IP_ADDRESS] [CONTROL_PORT] [PTZ_PORT]
using System;
using System.Collections.Generic;
using System.Threading;
using Crestron.Logos.SplusObjects;

class Program
{
    static void Main(string[] args)
    {
        var parameters = new Dictionary<string, string>
        {
            { "IP_ADDRESS", args.Length > 0 ? args[0] : "127.0.0.1" },
            { "CONTROL_PORT", args.Length > 1 ? args[1] : "8080" },
            { "PTZ_PORT", args.Length > 2 ? args[2] : "8081" }
        };
        var host = new SplusHost();
        host.Output = (name, value) => Console.WriteLine("{0} = {1}", name, value);
        host.Start<UserModule_MELDEFEN_CAMERA_PRESETS.UserModuleClass_MELDEFEN_CAMERA_PRESETS>("Camera", parameters);
        host.Start<UserModule_MELDEFEN_DECODER_CONTROL.UserModuleClass_MELDEFEN_DECODER_CONTROL>("Decoder", parameters);
        host.Start<UserModule_MELDEFEN_ENCODER_SETUP.UserModuleClass_MELDEFEN_ENCODER_SETUP>("Encoder", parameters);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var message = line.Trim() == "" ? null : host.Apply(line);
            if (message != null) Console.WriteLine(message);
        }
        // Lets delayed commands (the 150 ms stops) go out when the input was piped in.
        Thread.Sleep(500);
    }
}
