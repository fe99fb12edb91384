/*
 * Immutable record pairing a category's id with its name.
 */
using System;

namespace WaiterCloudClient.Models;

public record CategoryDto(Guid Id, string Name);
