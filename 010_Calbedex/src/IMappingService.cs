/*
 * Maps item batches into an ExportOutcome and id lists into a JobOutcome.
 */
using System.Collections.Generic;

public interface IMappingService {
    ExportOutcome MapDefinitions(List<ItemBatch> batches);
    JobOutcome MapIds(List<long> ids);
}
