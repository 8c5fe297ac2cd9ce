// Part 010 (data/models family, round 4): one class under several names.
global using MetadataEntry = MetadataValue;
