namespace EvtaNex.Abstracts
{
    using EvtaNex.Shared;
}
