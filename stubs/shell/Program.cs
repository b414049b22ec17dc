// 替身：服务壳程序
using Skyland.WinServiceShell.Utils;
using System;
using System.ComponentModel.Composition.Hosting;

var services = new CompositionContainer(new DirectoryCatalog(AppContext.BaseDirectory, "VIM.*.dll")).GetExportedValues<IService>();
foreach (var service in services)
{
    service.Start();
}
Console.ReadLine();
foreach (var service in services)
{
    service.Stop();
}
