/*
 * Immutable record pairing a product's id with its name.
 */
using System;

namespace WaiterCloudClient.Models;

public record ProductDto(Guid Id, string Name);
