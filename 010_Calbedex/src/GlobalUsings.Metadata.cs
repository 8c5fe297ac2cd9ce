// Part 010 (data/models family): one class under several names.
global using MetadataEntry = MetadataValue;
