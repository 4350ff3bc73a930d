// The phone's start: `--offline` takes the phone offline, each other word taps the button with
// that text on the screen shown.
using System;
using System.Linq;
using Plugin.Connectivity;

var words = args.ToList();
if (words.Remove("--offline"))
    CrossConnectivity.Current.IsConnected = false;
Phone.Start();
Console.WriteLine(Phone.Screen());
foreach (var word in words)
{
    Phone.Tap(word);
    Console.WriteLine(Phone.Screen());
}
