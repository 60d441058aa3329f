/*
 * Minimal event shape: a string Id used for duplicate checks and a UTC occurrence time.
 */
using System;

public interface IEventDto
{
    string Id { get; }

    DateTime OccurredAtUtc { get; }
}
