/*
 * Immutable pairing: an id, trigger products and suggested groups, in read-only lists.
 */
using System;
using System.Collections.Generic;

namespace WaiterCloudClient.Models;

public record FoodPairingDto(Guid Id,
    IReadOnlyList<ProductDto> TriggerProducts,
    IReadOnlyList<SuggestedGroupDto> SuggestedGroups);
