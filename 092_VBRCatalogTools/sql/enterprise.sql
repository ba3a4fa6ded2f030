-- Enterprise database (PostgreSQL): the backup servers whose data the collector replicates.
CREATE TABLE IF NOT EXISTS replicated_vb_servers (
    id uuid PRIMARY KEY,
    ip_or_dns_name text NOT NULL
);
