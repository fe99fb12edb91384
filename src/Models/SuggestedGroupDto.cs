/*
 * Immutable group of products suggested by a food pairing: its id, name and products.
 */
using System;
using System.Collections.Generic;

namespace WaiterCloudClient.Models;

public record SuggestedGroupDto(Guid Id, string Name, IReadOnlyList<ProductDto> Products);
