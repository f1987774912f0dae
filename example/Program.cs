/*
 * Runs the example host end to end. It starts the application, prints the loaded modules and the
 * attendance-mode setting with its localized texts, then seeds devices, authorizations, a group,
 * an attendance setting and records, printing what each repository returns. Nearly all writes and
 * reads share one scope and so one DbContext. The copy is read in a fresh scope, so it comes from
 * the database. FaceExampleModule recreates the database on start, so the printed results reflect
 * only this run.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Modularity;
using Volo.Abp.Settings;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Enums;
using Zalvotia.Ics.Face.EntityFrameworkCore;
using Zalvotia.Ics.Face.Records;
using Zalvotia.Ics.Face.Example;
using Zalvotia.Ics.Face.Settings;

using var application = await AbpApplicationFactory.CreateAsync<FaceExampleModule>();
// InitializeAsync runs OnApplicationInitializationAsync, which deletes and recreates the SQLite
// database, so it must finish before any repository is used.
await application.InitializeAsync();
var services = application.ServiceProvider;

Console.WriteLine("Modules: " + string.Join(", ",
    services.GetRequiredService<IModuleContainer>().Modules.Select(module => module.Type.Name)));

var setting = await services.GetRequiredService<ISettingDefinitionManager>().GetAsync(FaceSettings.AttendanceMode);
var localizerFactory = services.GetRequiredService<IStringLocalizerFactory>();
// string.Join formats each Properties entry as [key, value]; FaceModuleTests expects a Group entry
// and a Type entry of Number here.
Console.WriteLine($"{setting.Name} = {setting.DefaultValue} ({string.Join(", ", setting.Properties)})");
// Both texts are nullable, and the ! assumes the provider set them; a missing one throws here.
Console.WriteLine($"  {setting.DisplayName!.Localize(localizerFactory)}: {setting.Description!.Localize(localizerFactory)}");

// One scope for the rest of the run, so the repositories resolved below all work on this scope's
// DbContext.
using var scope = services.CreateScope();
var dbContext = scope.ServiceProvider.GetRequiredService<FaceDbContext>();
var clients = scope.ServiceProvider.GetRequiredService<IFaceClientRepository>();
var authorizations = scope.ServiceProvider.GetRequiredService<IFaceEmployeeAuthorizationRepository>();
string Show(FaceClient? client) => client == null ? "null" : $"{client.Name} (type {client.ClientType}, {client.DeviceNo})";

// Two devices of different types share the number D001.
var gate = new FaceClient(Guid.NewGuid(), null, "Gate", (FaceClientType)1, default, "D001", "Face", Guid.Empty, null, 0, DateTime.Now);
// Same device number as the gate but another client type, so only the type tells the two apart.
var turnstile = new FaceClient(Guid.NewGuid(), null, "Turnstile", (FaceClientType)2, default, "D001", "Face", Guid.Empty, null, 0, DateTime.Now);
var employeeId = Guid.NewGuid();
// The copy row stores D001 as DeviceNo and D002 as ToDeviceNo, as printed further down.
dbContext.AddRange(gate, turnstile, new FaceClientCopy(Guid.NewGuid(), null, "Copy", (FaceClientType)1, "D001", "D002"));
foreach (var client in new[] { gate, turnstile })
{
    // One authorization per device for the same employee, so GetClientIdListAsync returns both
    // ids.
    dbContext.Add(new FaceEmployeeAuthorization(Guid.NewGuid(), null, client.Id, 0, 0) { EmployeeId = employeeId });
}
// A single save commits all five rows: two clients, the copy and two authorizations.
await dbContext.SaveChangesAsync();

// Matches both D001 devices; FirstOrDefault without ordering leaves the choice to the database.
Console.WriteLine($"GetAsync(D001): {Show(await clients.GetAsync("D001"))}");
// The type narrows D001 to the gate; type 2 on the next line gives the turnstile.
Console.WriteLine($"GetAsync(1, D001): {Show(await clients.GetAsync((FaceClientType)1, "D001"))}");
Console.WriteLine($"GetAsync(2, D001): {Show(await clients.GetAsync((FaceClientType)2, "D001"))}");
// An unknown number yields null, which Show prints as "null".
Console.WriteLine($"GetAsync(D404): {Show(await clients.GetAsync("D404"))}");
var clientIds = await authorizations.GetClientIdListAsync(employeeId);
// Ids are mapped back to the two device names for the printout.
Console.WriteLine($"Clients of employee {employeeId}: {string.Join(", ", clientIds.Select(id => id == gate.Id ? "Gate" : id == turnstile.Id ? "Turnstile" : id.ToString()))}");
Console.WriteLine($"Authorization on Gate: {(await authorizations.GetAsync(gate.Id, employeeId))?.Id}");
using (var readScope = services.CreateScope())
{
    // A new scope means a new DbContext, so Single reads the copy from SQLite. It throws unless
    // exactly one copy row exists, which holds after the recreate at start.
    var copy = readScope.ServiceProvider.GetRequiredService<FaceDbContext>().Set<FaceClientCopy>().Single();
    Console.WriteLine($"Copy: {copy.Name} from {copy.DeviceNo} to {copy.ToDeviceNo}");
}

var group = new FaceClientGroup(Guid.NewGuid(), null, "Gates", "Face", "", 5);
var attendance = new FaceAttendanceSetting(Guid.NewGuid(), null,
    new TimeSpan(9, 0, 0), new TimeSpan(12, 0, 0), new TimeSpan(13, 0, 0), new TimeSpan(18, 0, 0));
dbContext.AddRange(group, attendance);
await dbContext.SaveChangesAsync();
// The first read misses the cache, and FindAsync returns the instance this context is already
// tracking. The entry is then kept under the type name and id.
var cachedGroup = await scope.ServiceProvider.GetRequiredService<IFaceClientGroupRepository>().GetCacheAsync(group.Id);
Console.WriteLine($"Group: {cachedGroup.Name}, interval {cachedGroup.Interval} min");
var cachedAttendance = await scope.ServiceProvider.GetRequiredService<IFaceAttendanceSettingRepository>().GetCacheAsync(attendance.Id);
Console.WriteLine($"Attendance: {cachedAttendance.FirstCheckInTime}-{cachedAttendance.FirstCheckOutTime}, {cachedAttendance.SecondCheckInTime}-{cachedAttendance.SecondCheckOutTime}");

var records = scope.ServiceProvider.GetRequiredService<IFaceRecordRepository>();
// Two records on D001, then one on D002.
foreach (var (deviceNo, employeeName) in new[] { ("D001", "Alice"), ("D001", "Bob"), ("D002", "Carol") })
{
    var record = new FaceRecord(Guid.NewGuid(), null, Guid.NewGuid(), gate.Id, DateTime.Now, deviceNo, "Gate", "E001",
        employeeName, "", "", "Face", "", "", default, default, DateTime.Now, "", 36.5, Guid.Empty, Guid.Empty,
        default, DateTime.Now, null, false, new ExtraPropertyDictionary { ["Mask"] = true });
    dbContext.Add(record);
    await dbContext.SaveChangesAsync();
    // Each set replaces the device's entry, so afterwards D001 holds Bob's record and D002 holds
    // Carol's.
    await records.SetCacheAsync(record);
}
foreach (var deviceNo in new[] { "D001", "D002", "D404" })
{
    // Prints Bob, Carol, then "null" for D404, which was never set.
    Console.WriteLine($"Last record of {deviceNo}: {(await records.GetCacheAsync(deviceNo))?.EmployeeName ?? "null"}");
}
// All 3 records are stored, while the cache keeps only the last one per device.
Console.WriteLine($"Records stored: {dbContext.Set<FaceRecord>().Count()}");

await application.ShutdownAsync();
