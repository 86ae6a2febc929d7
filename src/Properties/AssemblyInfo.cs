using System.Runtime.CompilerServices;

// The tests drive the program's internal classes (the licence file) as the program does.
[assembly: InternalsVisibleTo("UltraWave_Suite.Tests")]
