// Does the host's part, as a Crestron program would: dotnet run --project examples -- HOST:PORT USERNAME PASSWORD
using System;
using IPToUSB;

MainProg device = new MainProg();
// With fewer than three command-line arguments, this indexing throws IndexOutOfRangeException
// before any device call.
device.HostIp = args[0];
device.Username = args[1];
device.Password = args[2];
device.delegate_deviceinfo_callBack = info => Console.WriteLine("device name: " + info.device_name + ", firmware: " + info.firmware_ver);
device.HdmiRxInfoCallBack = rx =>
{
    // Reads index, name and locked as parallel arrays, up to rx.count entries.
    for (int i = 0; i < rx.count; i++)
    {
        Console.WriteLine("input " + rx.index[i] + ": " + rx.name[i] + ", locked: " + rx.locked[i]);
    }
};

// A nonzero code is treated as an error and gets GetMessage appended; zero prints just, for
// example, "sLogin returned 0".
void Report(string call, int code)
{
    Console.WriteLine(call + " returned " + code + (code != 0 ? ": " + device.GetMessage() : ""));
}

// Each call is reported, and a failure does not stop the later calls.
Report("sLogin", device.sLogin());
Report("device_info", device.device_info());
Report("sHdmiRxInfo", device.sHdmiRxInfo(0, 1));
Report("sLogout", device.sLogout());
