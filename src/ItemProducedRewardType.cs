// A recipe's reward kind is the fragment's own ProducedRewardType under the name the recipe code uses.
global using ItemProducedRewardType = ProducedRewardType;
