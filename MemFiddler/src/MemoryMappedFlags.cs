/*
 * Bit values for mmap sharing flags and page protections, which combine with bitwise OR.
 */
using System;

[Flags]
enum MemoryMappedFlags
{
    MAP_SHARED = 0x1,
    MAP_PRIVATE = 0x2,
    MAP_FIXED = 0x10,
}
[Flags]
enum MemoryMappedProtections
{
    PROT_NONE  = 0x0,
    PROT_READ  = 0x1,
    PROT_WRITE = 0x2,
    PROT_EXEC  = 0x4,
}
