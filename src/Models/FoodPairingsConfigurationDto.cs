/*
 * Immutable food-pairing configuration of one department and terminals group.
 */
using System;
using System.Collections.Generic;

namespace WaiterCloudClient.Models;

public record FoodPairingsConfigurationDto(Guid DepartmentId,
    Guid TerminalsGroupId,
    IReadOnlyList<FoodPairingDto> FoodPairings);
