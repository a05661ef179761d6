// The engine stand-in keeps one world (objects, time, prefs), as a Unity player does, so tests
// run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
